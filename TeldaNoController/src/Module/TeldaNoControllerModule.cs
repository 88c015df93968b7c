using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using XEP_Prism.Implementation;

namespace TeldaNoController.Module
{
    /// <summary>
    /// The controller module of the Section Check program's catalog. Nothing in the program names a
    /// type or view of it, so it registers none.
    /// </summary>
    [Module(ModuleName = "TeldaNoControllerModule")]
    public class TeldaNoControllerModule : XEP_Module
    {
        public TeldaNoControllerModule(IUnityContainer container, IRegionManager regionManager) : base(container, regionManager) { }

        public override void InitializeOnlyTypes()
        {
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
