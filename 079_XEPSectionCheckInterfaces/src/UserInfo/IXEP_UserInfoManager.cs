/*
 * Adds info items by type, reads them back by long index, and shows or clears alerts; registered
 * callbacks receive an IXEP_UserInfoManager.
 */
using System;


namespace XEP_SectionCheckInterfaces.UserInfo
{
  public interface IXEP_UserInfoManager
  {
    void RegistrClearAlertsCallBacks(params Action<IXEP_UserInfoManager>[] callBacks);
    void RegistrShowAlertCallBacks(params Action<IXEP_UserInfoManager>[] callBacks);
    IXEP_AppStartUserInfo AppStartUserInfo { get; }

    void ClearAlerts();
    long GetActualID();
    bool AddInfo(XEP_eUserAction4InfoType infoType);
    IXEP_UserInfoItem GetInfo(long index);
    void ShowActualAlert();
    void ShowStartAlert();
  }
}
