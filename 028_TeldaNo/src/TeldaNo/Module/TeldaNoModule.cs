/*
 * A Prism module whose Initialize first calls its own empty type-registration step and then
 * registers five views with named shell regions through the base class's RegisterViewWithRegion.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using XEP_Prism.Implementation;
using TeldaNo.Infrastructure;
using TeldaNo.Views.EsaModel;
using TeldaNo.Views.Ribbon;
using TeldaNo.Views.StatusBarView;
using XEP_SectionCheck.Views.EmdManipulating;
using XEP_SectionCheck.Views.MainView;

namespace TeldaNo.Module
{
    /// <summary>
    /// The program's own module: its views go into the shell's regions.
    /// </summary>
    [Module(ModuleName = "TeldaNoModule")]
    public class TeldaNoModule : XEP_Module
    {
        /// <summary>
        /// Both services are handed to the base class.
        /// </summary>
        public TeldaNoModule(IUnityContainer container, IRegionManager regionManager) : base(container, regionManager) { }

        /// <summary>
        /// Registers nothing here; Initialize calls it before any view registration, so types added
        /// here would be registered before the views.
        /// </summary>
        public override void InitializeOnlyTypes()
        {
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
            RegisterViewWithRegion<XEP_MainView>(OBVOLOR_RegionNamesConstants.c_mainViewRegionName);
            RegisterViewWithRegion<OBVOLOR_RibbonView>(OBVOLOR_RegionNamesConstants.c_ribbonViewRegionName);
            RegisterViewWithRegion<OBVOLOR_StatusBarView>(OBVOLOR_RegionNamesConstants.c_statusBarViewRegionName);
            // These two region names come from the internal constants class, the three above from
            // the public one.
            RegisterViewWithRegion<XEP_EmdManipulatingView>(OBVOLOR_RegionNamesConstantsInternal.c_emdManipulatingRegionName);
            RegisterViewWithRegion<OBVOLOR_EsaModelView>(OBVOLOR_RegionNamesConstantsInternal.c_esaModelViewRegionName);
        }
    }
}
