/*
 * Binds the shared alert manager to a header text and a content text for the view. The constructor
 * registers show and clear callbacks with the manager. It also asks the manager for the start
 * alert at the end of each calculation and clears all alerts when the reloaded-data event fires. A
 * shown alert replaces the header but appends its content, so the text grows until a clear empties
 * both.
 */
using System;

using Microsoft.Practices.Prism.Events;

using PrideLor.Info;

using XEP_Prism.Extension;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;

using XEP_SectionCheckInterfaces.Events;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.UserInfo;

namespace XEP_UserInfoManager.ViewModels;
public class XEP_UserInfoViewModel : XEP_ObservableObject, IDisposable
{
    #region Fields
    private readonly IXEP_AplicationInfo m_applicationInfo;
    private readonly IXEP_CalculationService m_calculationService;

    private string m_userInfoHeader = null!;
    private string m_userInfoContent = null!;

    private readonly XEP_ReloadedEmdDataEvent m_subReloadedEmd;
    private readonly SubscriptionToken m_subReloadedEmdToken;
    #endregion Fields

    #region Properties
    public IXEP_UserInfoManager UserInfoManager { get; private set; }

    public string UserInfoHeader
    {
        get => m_userInfoHeader;
        // SetMember receives whether the value is unchanged, together with the property name to
        // notify.
        private set => SetMember(ref value, ref m_userInfoHeader, m_userInfoHeader == value, new string[] { c_pnIsUserInfoHeader });
    }
    public string UserInfoContent
    {
        get => m_userInfoContent;
        private set => SetMember(ref value, ref m_userInfoContent, m_userInfoContent == value, new string[] { c_pnIsInfoContent });
    }

    /// <summary>
    /// These strings are the notified property names and must equal the property names the bindings
    /// use.
    /// </summary>
    private const string c_pnIsUserInfoHeader = "UserInfoHeader";
    private const string c_pnIsInfoContent = "UserInfoContent";
    #endregion Properties

    public XEP_UserInfoViewModel(IXEP_AplicationInfo appInfo, IXEP_CalculationService calculationService,
        IXEP_UserInfoManager userInfoManager, IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd)
    {
        m_applicationInfo = appInfo;
        UserInfoManager = userInfoManager;
        m_calculationService = calculationService;

        UserInfoManager.RegistrShowAlertCallBacks(SubscribeShowAlert);
        UserInfoManager.RegistrClearAlertsCallBacks(SubscribeClearAlerts);

        m_userInfoHeader = string.Empty;
        m_userInfoContent = string.Empty;

        // ShowStartAlert ignores calls once the start alert is shown, so only the first
        // calculation after a clear adds it.
        m_calculationService.RegistrCalculationEndCallBacks((payload) => UserInfoManager.ShowStartAlert());

        m_subReloadedEmd = resolverReloadEmd.Resolve();
        m_subReloadedEmdToken = m_subReloadedEmd.Subscribe4Action(Reload, appInfo);
    }

    public void Dispose()
    {
        m_subReloadedEmd.Unsubscribe(m_subReloadedEmdToken);
    }

    #region Privates
    private void Reload()
    {
        UserInfoManager.ClearAlerts();
    }
    private void SubscribeClearAlerts(IXEP_UserInfoManager manager)
    {
        UserInfoHeader = string.Empty;
        UserInfoContent = string.Empty;
    }
    private void SubscribeShowAlert(IXEP_UserInfoManager manager)
    {
        long idInfo = manager.GetActualID();
        IXEP_UserInfoItem info = manager.GetInfo(idInfo);

        UserInfoHeader = info.Header;
        // Content is prefixed with a line break and appended, so a start alert followed by a shown
        // AddInfo entry leaves both blocks in the text under the newer header.
        UserInfoContent += Environment.NewLine + info.GetContent();
    }
    #endregion Privates
}
