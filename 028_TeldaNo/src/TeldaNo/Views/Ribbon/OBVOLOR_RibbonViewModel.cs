/*
 * Ribbon view model that holds the two reinforcement layout view models passed to its constructor.
 * It also exposes whether the region behind IsEmdManipulatingRegionVisible is shown, a value fixed
 * at construction from the application info's IsDebugRun flag.
 */
using ZalraVan.UI.ViewModels.ReinforcementProperties;
using PrideLor.Info;
using XEP_Prism.Infrastructure;

namespace TeldaNo.Views.Ribbon
{
    public class OBVOLOR_RibbonViewModel : XEP_ObservableObject
    {
        /// <summary>
        /// Read-only, so visibility cannot change after construction and no change notification is
        /// ever raised for it.
        /// </summary>
        private readonly bool m_isEmdManipulatingRegionVisible;

        public OBVOLOR_RibbonViewModel(IXEP_AplicationInfo appInfo, 
                                    OBVOLOR_LongitudinalReinforcementLayoutsViewModel longLayoutsViewModel,
                                    XEP_ShearReinforcementLayoutsViewModel shearLayoutsViewModel)
        {
            m_isEmdManipulatingRegionVisible = appInfo.IsDebugRun;
            LongLayoutsViewModel = longLayoutsViewModel;
            ShearLayoutsViewModel = shearLayoutsViewModel;
        }

        public OBVOLOR_LongitudinalReinforcementLayoutsViewModel LongLayoutsViewModel { get; private set; }
        public XEP_ShearReinforcementLayoutsViewModel ShearLayoutsViewModel { get; private set; }

        public bool IsEmdManipulatingRegionVisible
        {
            get
            {
                return m_isEmdManipulatingRegionVisible;
            }
        }
    }
}
