/*
 * Declares a Prism module through a MEF module export; its Initialize runs no setup of its own.
 */
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;

namespace XEP_DialogService
{
    [ModuleExport(typeof(XEP_DialogServiceModule))]
    public class XEP_DialogServiceModule : IModule
    {
        #region IModule
        public void Initialize()
        {
        }
        #endregion
    }
}
