/*
 * Prism module that sets up the UI in two stages. InitializeOnlyTypes registers container mappings
 * for the view-model helper bundle, the selection event manager, the main concrete-section
 * view-model service and the validation error range display. Initialize runs that first and then
 * binds each view type to a named region. RegistrMainConcreteSectionViewModelAsSingleton, set true
 * by the constructor, decides whether the main service is registered as a singleton or as a plain
 * type. It therefore has to be set before InitializeOnlyTypes runs.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using ZalraVan.Model;
using ZalraVan.UI.Service;
using ZalraVan.UI.ViewModels.ReinforcementProperties;
using ZalraVan.UI.ViewModels.ReinforcementProperties.BarsInLayers;
using ZalraVan.UI.ViewModels.ReinforcementProperties.FreeBars;
using ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups;
using ZalraVan.UI.ViewModels.ReinforcementProperties.Stirrups;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVan.UI.Views.ReinforcementProperties;
using ZalraVan.UI.Views.ReinforcementProperties.BarsInLayers;
using ZalraVan.UI.Views.ReinforcementProperties.FreeBars;
using ZalraVan.UI.Views.ReinforcementProperties.FreeStirrups;
using ZalraVan.UI.Views.ReinforcementProperties.Stirrups;
using XEP_Prism.Implementation;
using ZalraVan.UI.Views.CrossSectionProperties;
using ZalraVan.UI.Views.CrossSectionProperties.GeneralShape;
using ZalraVan.UI.Events.Managers;
using RalviFen.Section.Views;
using RalviFen.Section.ViewModels;
using PrideLor.Validation;
using ZalraVan.UI.Views.CrossSectionProperties.Selection;
using ZalraVan.UI.Views.CrossSectionProperties.CrossSection;

namespace ZalraVan.UI.Module
{
    /// <summary>
    /// ModuleName is the key under which Prism's module catalog identifies this module.
    /// </summary>
    [Module(ModuleName = "ZalraVanModuleUI")]
    public class ZalraVanModuleUI : XEP_Module
    {      


        public ZalraVanModuleUI(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
            // Defaults to a shared instance; a caller can switch it off through the setter before
            // initialization.
            RegistrMainConcreteSectionViewModelAsSingleton = true;
        }

      
        //perform registrations that are needed for both design and runtime environment
        public override void InitializeOnlyTypes()
        {          
            RegisterType<IXEP_ViewModelNeeds, XEP_ViewModelNeeds>();
            // View models that need the manager resolve it through this mapping, and its
            // constructor needs resolvers for four selection models and two events to be
            // resolvable from the container.
            RegisterType<IXEP_SelectionChangeInternalEventManager, XEP_SelectionChangeInternalEventManager>();
           
            if (RegistrMainConcreteSectionViewModelAsSingleton)
            {
                RegisterSingleton<IXEP_MainConcreteSectionViewModelInternalService, XEP_MainConcreteSectionViewModelInternalService>();
            }
            else
            {
                RegisterType<IXEP_MainConcreteSectionViewModelInternalService, XEP_MainConcreteSectionViewModelInternalService>();
            }

            RegisterType<IXEP_ShowValidationErrorRange, OBVOLOR_ShowValidationErrorRange>();
        }


        public override void Initialize()
        {
            // Registrations come first so the views and view models bound below can be resolved
            // from the container once their regions are created.
            InitializeOnlyTypes();

            //bind navigation regions and views
            RegisterViewWithRegion<XEP_LongitudinalReinforcementLayersView>("ZalraVan.UI_longitudinalReinforcementLayersViewRegionName");
            // Each region name is an exact string key; the free bars view is bound to the
            // longitudinal bars-from-layers region.
            RegisterViewWithRegion<XEP_FreeBarsView>("ZalraVan.UI_longitudinalReinforcementBarsFromLayersViewRegionName");
            RegisterViewWithRegion<XEP_LongitudinalReinforcementLayoutsView>("ZalraVan.UI_longitudinalReinforcementLayoutsViewRegionName");
            RegisterViewWithRegion<XEP_ShearReinforcementLayoutsView>("ZalraVan.UI_shearReinforcementLayoutsViewRegionName");
            RegisterViewWithRegion<XEP_ShearReinforcementStirrupsView>("ZalraVan.UI_shearReinforcementStirrupsViewRegionName");
            RegisterViewWithRegion<XEP_ShearReinfCoversView>("ZalraVan.UI_shearReinfCoversViewRegionName");
            RegisterViewWithRegion<XEP_FreeStirrupsView>("ZalraVan.UI_shearReinfFreeStirrupsViewRegionName");
            RegisterViewWithRegion<XEP_FreeStirrupShapeView>("ZalraVan.UI_shearReinfFreeStirrupShapeViewRegionName");
            RegisterViewWithRegion<XEP_BranchView>("ZalraVan.UI_shearReinfFreeStirrupsBranchViewRegionName");

            // The section drawing view from the shared section library uses a region name with a
            // different prefix from the rest.
            RegisterViewWithRegion<RalviFenView>("XEP_SectionCheck_drawingViewRegionName");
          
            RegisterViewWithRegion<XEP_GeneralCrossSectionView>("ZalraVan.UI_generalCrossSectionViewRegionName");
            RegisterViewWithRegion<XEP_PointsInShapeView>("ZalraVan.UI_pointsInShapeRegionName");
      
            RegisterViewWithRegion<XEP_CrossSectionSelectionView>("ZalraVan.UI_crossSectionSelectionViewRegionName");
            
            RegisterViewWithRegion<XEP_CrossSectionTypeSwapperView>("ZalraVan.UI_crossSectionTypeSwapperViewRegionName");

            RegisterViewWithRegion<XEP_ConSecPropReinforcementView>("ZalraVan.UI_conSecPropReinforcement4LayoutViewRegionName");
        }
      

        #region Properies

        /// <summary>
        /// Read only inside InitializeOnlyTypes, so setting it after the types are registered has
        /// no effect; the private getter leaves it write-only from outside.
        /// </summary>
        public bool RegistrMainConcreteSectionViewModelAsSingleton
        {
            private get;
            set;
        }


        #endregion

    }
}
