/*
 * Coordinates a model reload. Shapes are prepared first, then either the member recognition path
 * or the section path restores the active layout. Positions are then recalculated and the model is
 * filled. Both paths report whether the active layout is free, and data-file values are filled
 * into it only in that case. The section path also writes the material replacement report to the
 * shared start-up user info and counts any replacement as making the layout free. Finally, the
 * same user info records whether the reinforcement file has any input.
 */
using System;
using PrideLor.Exceptions;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.UserInfo;
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.AutoSelection;
using ZalraVanProperties.Model.Abstract.EmdModification;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Serialization;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using XEP_Prism.Interfaces;
using JalteRex.EmdDirectory.Interface;
using JalteRex.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.AppReload
{
    public class XEP_ReloadHelper : IXEP_ReloadHelper
    {
        private readonly IXEP_ReloadHelperMember m_reloadHelperMember;
        private readonly IXEP_UserInfoManager m_userInfoManager;
        private readonly IXEP_ShapePreparator m_shapePreparator;
        private readonly IXEP_LayoutPreparatorSection m_layoutPreparatorSection;
        private readonly IZalraVanPropertiesManager m_propertiesModelManager;
        private readonly IZalraVanModelSetter m_modelSetter;
        private readonly IXEP_EmdDirectory m_emdDir;
        private readonly IXEP_EmdDataSetter m_emdSetter;
        private readonly IXEP_LayoutDataSetter m_layoutSetter;
        private readonly IXEP_Resolver<IXEP_RecognizeKey> m_recognizeKeyRes;
        private readonly IXEP_MaterialPreparator4SectionAddData m_materialPreparator4SectionAddData;

        public XEP_ReloadHelper(IXEP_UserInfoManager userInfoManager, IXEP_ShapePreparator shapePreparator,
            IXEP_LayoutPreparatorSection layoutPreparatorSection, IZalraVanPropertiesManager propertiesModelManager,
            IZalraVanModelSetter modelSetter, IXEP_EmdDirectory emdDir,
            IXEP_EmdDataSetter emdSetter, IXEP_LayoutDataSetter layoutSetter, IXEP_MaterialPreparator4SectionAddData materialPreparator4SectionAddData,
            IXEP_ReloadHelperMember reloadHelperMember, IXEP_Resolver<IXEP_RecognizeKey> recognizeKeyRes)
        {
            m_reloadHelperMember = reloadHelperMember;
            m_userInfoManager = userInfoManager;
            m_materialPreparator4SectionAddData = materialPreparator4SectionAddData;
            m_recognizeKeyRes = recognizeKeyRes;
            m_layoutSetter = layoutSetter;
            m_emdSetter = emdSetter;
            m_emdDir = emdDir;
            m_modelSetter = modelSetter;
            m_propertiesModelManager = propertiesModelManager;
            m_layoutPreparatorSection = layoutPreparatorSection;
            m_shapePreparator = shapePreparator;
        }

        public void ReLoad(XEP_eAddDataCalculationType addDataCalculationType, string reinfLayoutSerializationFilePath,
            string emdBeamPath)
        {
            // Runs before the switch, so both paths work against a filled shape manager and
            // updated shear layouts.
            m_shapePreparator.Run(m_propertiesModelManager.ShapeManager,
                m_propertiesModelManager.LayoutManager.ShearLayoutData.Layouts.Items.Values);
            bool isFreeLayout = false;
            switch (addDataCalculationType)
            {
                // A member reload and a section reload without reinforcement data share the
                // recognition path.
                case XEP_eAddDataCalculationType.eEmdMember:
                case XEP_eAddDataCalculationType.eEmdSectionNoReinfData:
                    isFreeLayout = m_reloadHelperMember.Run(m_propertiesModelManager.ShapeManager,
                        m_propertiesModelManager.LayoutManager);
                    break;
                case XEP_eAddDataCalculationType.eEmdSection:
                    isFreeLayout = PrepareSection(reinfLayoutSerializationFilePath, emdBeamPath);
                    break;
                default:
                    // Any other calculation type throws, so none of the steps after the switch
                    // run.
                    XEP_Exceptions.Throw<NotImplementedException>("");
                    break;
            }

            // Positions are recalculated once the active layout is settled, and before
            // FillModelData reads the manager.
            m_propertiesModelManager.RecalculatePositions();
            m_modelSetter.FillModelData(m_propertiesModelManager);

            // Data-file values go into the active layout only when it is free. emdBeamPath is used
            // here even on the member path.
            if (isFreeLayout)
            {
                m_emdSetter.FillModelData(m_propertiesModelManager.LayoutManager.ActiveLayout, emdBeamPath);
            }

            // Set at the end of every reload that reaches this point, whichever path was taken.
            m_userInfoManager.AppStartUserInfo.IsAppReinfEmpty = !m_emdDir.ReinforcementFile.IsReinforcementInputed();
        }

        /// <summary>
        /// Loads the layout from the serialized file and checks its materials. It activates the
        /// layout in the manager, then fills all layouts and the active one from a recognize key
        /// built from the loaded layout.
        /// </summary>
        private bool PrepareSection(string reinfLayoutSerializationFilePath, string emdBeamPath)
        {
            IXEP_ReinforcementLayout actLayout = null;
            bool isFreeLayout = m_layoutPreparatorSection.Run(reinfLayoutSerializationFilePath, emdBeamPath,
                out actLayout);

            // Receives the change report, or null when nothing was replaced, so a report from an
            // earlier section reload is overwritten each time.
            m_userInfoManager.AppStartUserInfo.MaterialLoadError = m_materialPreparator4SectionAddData.Run(m_emdDir.MaterialEmdFile, actLayout, m_emdDir.GetBaseSteelMaterialName());
            // The section preparator always returns false, so this check decides the result. For
            // example, one rejected stirrup material gives a non-empty report, and the layout is
            // then treated as free.
            if (!isFreeLayout)
            {
                isFreeLayout = !string.IsNullOrEmpty(m_userInfoManager.AppStartUserInfo.MaterialLoadError);
            }

            // The deserialized layout is handed to the layout manager before the recognize key is
            // built from the same layout.
            m_propertiesModelManager.LayoutManager.Prepare4LayoutFromSerialization(actLayout);
            // The key copies member type, cross-section type, and longitudinal and shear data from
            // the loaded layout. FillAllLayoutsData then works from those values.
            IXEP_RecognizeKey recKey = m_recognizeKeyRes.Resolve();
            recKey.MemberType = actLayout.Key.MemberType;
            recKey.CssType = actLayout.Key.CrossSectionType;
            recKey.LongDataEmd = actLayout.LongData4Layout;
            recKey.ShearDataEmd = actLayout.ShearData4Layout;
            m_layoutSetter.FillAllLayoutsData(m_emdDir, recKey);
            // The shape manager takes its member type from the loaded layout, as the member path
            // takes it from the recognized key.
            m_propertiesModelManager.ShapeManager.MemberType = recKey.MemberType;
            // Reads ActiveLayout from the manager rather than actLayout, so it fills whatever
            // Prepare4LayoutFromSerialization made active.
            m_layoutSetter.FillActualLayoutData(m_emdDir, m_propertiesModelManager.LayoutManager.ActiveLayout, null);
            return isFreeLayout;
        }
    }
}
