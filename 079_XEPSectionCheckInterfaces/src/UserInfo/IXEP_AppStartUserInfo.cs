/*
 * Start-up state is written through properties, three of them set-only; Create returns an
 * IXEP_UserInfoItem, and Clear is the other method.
 */
using XEP_SectionCheckInterfaces.Input;

namespace XEP_SectionCheckInterfaces.UserInfo
{
  public interface IXEP_AppStartUserInfo
  {
    void Clear();
    IXEP_UserInfoItem Create();

    XEP_eAddDataOpeningType AddDataOpeningType { set; }
    bool IsStartReinfEmpty { get; set; }
    bool IsAppReinfEmpty { set; }
    string AddDataName { set; }
    string MaterialLoadError { get; set; }

  }
}
