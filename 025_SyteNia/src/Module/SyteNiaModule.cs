/*
 * Prism module for the viewer. On Initialize it first runs its type registration, which is empty,
 * and then uses the base module's helper to register the viewer view under the viewer region name.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using XEP_Prism.Implementation;
using SyteNia.Infrastructure;
using SyteNia.Views;

namespace SyteNia.Module
{
    [Microsoft.Practices.Prism.Modularity.ModuleAttribute(ModuleName ="SyteNiaModule")]
    public class SyteNiaModule : XEP_Module
    {
        public SyteNiaModule(IUnityContainer container, IRegionManager regionManager) :
           base(container, regionManager)
        {
        }

        public override void InitializeOnlyTypes()
        {

        }

        public override void Initialize()
        {
            this.InitializeOnlyTypes();
            this.RegisterViewWithRegion<OBVOLOR_ViewerWPF>(OBVOLOR_RegionNamesConstants.c_viewerWpfRegionName);
        }
    } //end of class
} //end of namespace
