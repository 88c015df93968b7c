/*
 * Registers the module's views with Prism regions by name when the module loads. Prism finds the
 * class through ModuleExport and calls Initialize after MEF has filled the imported region
 * manager. Each region then builds its registered view when that region is created.
 */
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using System.ComponentModel.Composition;
using XEP_NewProject.View;
using Microsoft.Practices.Prism.Regions;
namespace XEP_NewProject
{
    [ModuleExport(typeof(XEP_NewProjectModule))]
    public class XEP_NewProjectModule : IModule
    {
        [Import]
        public IRegionManager _regionManager;

        public void Initialize()
        {
            _regionManager.RegisterViewWithRegion("DirectoryBrowserViewRegion", typeof(DirectoryBrowserCommonView));
            _regionManager.RegisterViewWithRegion("MainContentRegionBelowRight", typeof(NewProjectView));
            // NewProjectView is registered for two regions; because it is exported NonShared, each
            // region gets its own instance.
            _regionManager.RegisterViewWithRegion("NewProjectContentRegion", typeof(NewProjectView));
            _regionManager.RegisterViewWithRegion("BrowseProjectContentRegion", typeof (UserProjectDirBrowserView));
            _regionManager.RegisterViewWithRegion("StartUpProjectContentRegion", typeof(StartUpProjectDirBrowserView));
            _regionManager.RegisterViewWithRegion("RecentProjectContentRegion", typeof(RecentProjectView));
        }
    }
}
