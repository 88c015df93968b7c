/*
 * Registers the user-info types with the Unity container when the module is initialized.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;

using XEP_Prism.Implementation;

using XEP_UserInfoManager.Concrete;

using XEP_SectionCheckInterfaces.UserInfo;

namespace XEP_UserInfoManager.Module;
[Module(ModuleName = "XEP_UserInfoManagerModule")]
public class XEP_UserInfoManagerModule : XEP_Module
{
    #region Consructors
    public XEP_UserInfoManagerModule(IUnityContainer container) : base(container, (IRegionManager)null) { }
    #endregion Consructors

    #region Methods
    public override void InitializeOnlyTypes()
    {
        RegisterType<IXEP_UserInfoItem, XEP_UserInfoItem>();
        RegisterType<IXEP_AppStartUserInfo, XEP_AppStartUserInfo>();
        // Registered as a singleton, so the view model and any other consumer share one alert list
        // and one set of callbacks.
        RegisterSingleton<IXEP_UserInfoManager, XEP_UserInfoManagerImpl>();
    }
    public override void Initialize()
    {
        InitializeOnlyTypes();
    }
    #endregion Methods
}
