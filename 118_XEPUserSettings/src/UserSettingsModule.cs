/*
 * Prism module exported through MEF; its empty Initialize sets nothing up and starts no work.
 */
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;

namespace XEP_UserSettings
{
    [ModuleExport(typeof(UserSettingsModule))]
    public class UserSettingsModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
