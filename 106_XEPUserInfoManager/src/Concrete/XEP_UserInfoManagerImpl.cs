/*
 * Keeps the session's user alerts in a dictionary keyed by a running index, where the newest entry
 * is the actual alert, and notifies registered callbacks when alerts are shown or cleared. The
 * start alert comes from IXEP_AppStartUserInfo at most once until ClearAlerts resets the index and
 * the flag. AddInfo appends follow-up items without notifying anyone, so ShowActualAlert is the
 * call that displays them.
 */
using XEP_Prism.Interfaces;

using XEP_SectionCheckInterfaces.UserInfo;

using PrideLor.Exceptions;

using System;
using System.Collections.Generic;

using PrideLor.Extensions;

using XEP_UserInfoManager.Infrastructure;

namespace XEP_UserInfoManager.Concrete;
public class XEP_UserInfoManagerImpl : IXEP_UserInfoManager
{
    #region Fields
    private readonly IXEP_Resolver<IXEP_UserInfoItem> m_resUserInfoItem;

    private readonly ICollection<Action<IXEP_UserInfoManager>> m_callBacks;
    private readonly ICollection<Action<IXEP_UserInfoManager>> m_callBacksClear;
    private readonly IDictionary<long, IXEP_UserInfoItem> m_alerts;
    /// <summary>
    /// Next key to assign. After ClearAlerts the start alert takes key 0, and GetActualID then
    /// returns 0.
    /// </summary>
    private long m_actualIndex;

    private bool m_isStartShown;
    #endregion Fields
    #region Properties
    public IXEP_AppStartUserInfo AppStartUserInfo { get; private set; }
    #endregion Properties


    public XEP_UserInfoManagerImpl(IXEP_AppStartUserInfo appStartUserInfo, IXEP_Resolver<IXEP_UserInfoItem> resUserInfoItem)
    {
        m_resUserInfoItem = resUserInfoItem;

        AppStartUserInfo = appStartUserInfo;

        m_actualIndex = 0;
        m_alerts = new Dictionary<long, IXEP_UserInfoItem>();
        m_callBacks = new List<Action<IXEP_UserInfoManager>>();
        m_callBacksClear = new List<Action<IXEP_UserInfoManager>>();

        m_isStartShown = false;
    }

    public void RegistrShowAlertCallBacks(params Action<IXEP_UserInfoManager>[] callBacks)
    {
        m_callBacks.Add(callBacks);
    }
    public void RegistrClearAlertsCallBacks(params Action<IXEP_UserInfoManager>[] callBacks)
    {
        m_callBacksClear.Add(callBacks);
    }

    public void ShowActualAlert()
    {
        // Requires an alert under the current id, so this is meant for after the start alert or an
        // AddInfo entry exists.
        XEP_Exceptions.CheckBool<InvalidOperationException>(!m_alerts.ContainsKey(GetActualID()));
        m_callBacks.Run(this);
    }
    public void ShowStartAlert()
    {
        if (!m_isStartShown)
        {
            m_alerts.Add(m_actualIndex++, AppStartUserInfo.Create());
            m_callBacks.Run(this);
            m_isStartShown = true;
        }
    }
    public void ClearAlerts()
    {
        m_isStartShown = false;
        m_actualIndex = 0;
        m_alerts.Clear();
        m_callBacksClear.Run(this);
    }

    public bool AddInfo(XEP_eUserAction4InfoType infoType)
    {
        IXEP_UserInfoItem lastInfo = GetInfo(GetActualID());
        // A type equal to the newest alert's type adds nothing and returns false, so repeated
        // identical notices do not pile up.
        if (lastInfo is null || lastInfo.InfoType == infoType) return false;
        
        IXEP_UserInfoItem info = m_resUserInfoItem.Resolve();
        info.ParseMe(infoType);

        m_alerts.Add(m_actualIndex++, info);
        return true;
    }

    public IXEP_UserInfoItem GetInfo(long index)
    {
        XEP_Exceptions.CheckBool<ArgumentOutOfRangeException>(!m_alerts.ContainsKey(index));
        return m_alerts[index];
    }

    /// <summary>
    /// Returns -1 while no alert has been added.
    /// </summary>
    public long GetActualID() => m_actualIndex - 1;
}
