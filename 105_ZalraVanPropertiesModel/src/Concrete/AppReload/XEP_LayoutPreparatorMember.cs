using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.AutoSelection;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Abstract.Recognizer;
using PrideLor.Exceptions;
using JalteRex.EmdDirectory.Interface;

namespace ZalraVanProperties.Model.Concrete.AppReload
{
    /// <summary>
    /// Prepares the active layout on reload: automatic selection first, then filling layout and
    /// free data.
    /// </summary>
    public class XEP_LayoutPreparatorMember : IXEP_LayoutPreparatorMember
    {
        /// <summary>
        /// Automatic layout selector
        /// </summary>
        private readonly IXEP_AutoLayoutSelection m_autoSelector;

        /// <summary>
        /// Layout setter
        /// </summary>
        private readonly IXEP_LayoutDataSetter m_layoutSetter;

        /// <summary>
        /// FreeLayoutModelSetter
        /// </summary>
        private readonly IXEP_FreeLayoutModelSetter m_freeLayoutModelSetter;

        /// <summary>
        /// Xep emd directory
        /// </summary>
        private readonly IXEP_EmdDirectory m_emdDir;


        /// <summary>
        /// Ctor for CrossSectionStoredDataImporter
        /// </summary>
        /// <param name="autoSelector">Automatic layout selector</param>
        /// <param name="layoutSetter">Layout setter</param>
        /// <param name="freeLayoutModelSetter">FreeLayoutModelSetter</param>
        /// <param name="emdDir">Emd directory</param>
        public XEP_LayoutPreparatorMember(IXEP_AutoLayoutSelection autoSelector,
            IXEP_LayoutDataSetter layoutSetter, IXEP_FreeLayoutModelSetter freeLayoutModelSetter, IXEP_EmdDirectory emdDir)
        {
            m_emdDir = emdDir;
            m_freeLayoutModelSetter = freeLayoutModelSetter;
            m_layoutSetter = layoutSetter;
            m_autoSelector = autoSelector;
        }

        /// <summary>
        /// Prepares a layout
        /// </summary>
        /// <param name="recKeyEmd">Interface for recognizing key</param>
        /// <param name="activeLayout">Active layout available</param>
        /// <param name="longLayoutData">Longitudinal data layout available</param>
        /// <param name="shearLayoutData">Shear data layout available</param>
        public bool Run(IXEP_RecognizeKey recKeyEmd, IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutsData longLayoutData, IXEP_ShearReinforcementLayoutsData shearLayoutData)
        {
            // recKeyEmd is not checked and is passed on as given.
            XEP_Exceptions.CheckNull<System.ArgumentNullException>
                (activeLayout, longLayoutData, shearLayoutData);


            // Selection sees the active layout as it was before the fill calls below.
            var isLayoutChanged = m_autoSelector.SelectLayout4NonReinforcedCrossSection(activeLayout, longLayoutData,
                shearLayoutData, m_emdDir.ReinforcementFile.IsReinforcementInputed());

            m_layoutSetter.FillAllLayoutsData(m_emdDir, recKeyEmd);
            m_layoutSetter.FillActualLayoutData(m_emdDir, activeLayout, recKeyEmd);

            // Free data is filled last, after the active layout data.
            m_freeLayoutModelSetter.FillFreeData(m_emdDir, activeLayout);
            // The result reflects only the automatic selection, not the fill steps.
            return isLayoutChanged;
        }
    }
}
