/*
 * Prism module that registers a single result manager, built with the resolved dialog service, as
 * the shared instance for its interface. It then attaches the check, combination and force views
 * to their named regions.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using Microsoft.Practices.Prism.Regions;
using XEP_CheckManager.Module;
using XEP_CheckManager.Views;
using XEP_Prism.Implementation;
using XEP_CheckManager.Model.Interfaces;
using XEP_CheckManager.Model.Infrastructure;
using PrideLor.Services;

namespace XEP_CheckManager.Module
{
    [Module(ModuleName = "XEP_CheckManagerModule")]
    public class XEP_CheckManagerModule : XEP_Module
    {
        public XEP_CheckManagerModule(IUnityContainer container, IRegionManager regionManager) : base(container, regionManager) { }

        public override void InitializeOnlyTypes()
        {
            RegisterInstance<IXEP_CheckResultManager>(XEP_CheckManagerFactory.CreateCheckResultManager(Resolve<IXEP_DialogService>()));
        }

        public override void Initialize()
        {
            // Registering the manager first means it is already in the container when the views
            // are registered.
            InitializeOnlyTypes();
            RegisterViewWithRegion<XEP_ForceInCombiView>("XEP_CheckManager_forceInCombinationViewRegionName");
            RegisterViewWithRegion<XEP_CheckTableView>("XEP_CheckManager_checkTableViewRegionName");
            RegisterViewWithRegion<XEP_CombinationTableView>("XEP_CheckManager_combinationTableViewRegionName");
        }
    }
}
