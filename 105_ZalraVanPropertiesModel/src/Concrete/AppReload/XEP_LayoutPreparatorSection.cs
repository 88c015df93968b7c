/*
 * Rebuilds the active layout during a section reload. It resolves a new layout, fills it from the
 * serialized file, runs the free-item pass and then applies the data file. Each later step works
 * on the layout the serializer has just filled. The caller receives that layout through the out
 * parameter.
 */
using System;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.EmdModification;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.Serialization;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.AppReload
{
    public class XEP_LayoutPreparatorSection : IXEP_LayoutPreparatorSection
    {
        private readonly IXEP_Resolver<IXEP_ReinforcementLayout> m_actualLayoutRes;
        private readonly IXEP_ReinfLayoutSerializer m_layoutSerializer;
        private readonly IXEP_EmdModificator m_emdModificator;
        private readonly IXEP_FreeItemsNameFixer m_freeItemsNameFixer;

        public XEP_LayoutPreparatorSection(IXEP_Resolver<IXEP_ReinforcementLayout> actualLayoutRes,
            IXEP_ReinfLayoutSerializer layoutSerializer, IXEP_EmdModificator emdModificator,
            IXEP_FreeItemsNameFixer freeItemsNameFixer)
        {
            m_freeItemsNameFixer = freeItemsNameFixer;
            m_emdModificator = emdModificator;
            m_layoutSerializer = layoutSerializer;
            m_actualLayoutRes = actualLayoutRes;
        }

        public bool Run(string reinfLayoutSerializationFilePath, string emdFilePath,
            out IXEP_ReinforcementLayout actualLayout)
        {
            // A null path throws before any layout is resolved or loaded.
            XEP_Exceptions.CheckNull<ArgumentNullException>(reinfLayoutSerializationFilePath, emdFilePath);
            actualLayout = m_actualLayoutRes.Resolve();
            m_layoutSerializer.Load(actualLayout, reinfLayoutSerializationFilePath);
            m_freeItemsNameFixer.Run(actualLayout);
            m_emdModificator.Run(actualLayout, emdFilePath);
            // The result is always false here. XEP_ReloadHelper.PrepareSection can still treat the
            // layout as free when the material check reports replacements.
            return false;
        }
    }
}
