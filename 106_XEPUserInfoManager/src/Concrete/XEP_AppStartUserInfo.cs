using System;

using XEP_Prism.Interfaces;

using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.UserInfo;

using PrideLor.Exceptions;

namespace XEP_UserInfoManager.Concrete;
/// <summary>
/// Builds the start-up alert from flags that are set before it is shown.
/// </summary>
public class XEP_AppStartUserInfo : IXEP_AppStartUserInfo
{
    #region Fields
    private readonly IXEP_Resolver<IXEP_UserInfoItem> m_resUserInfoItem;
    #endregion Fields

    #region Properties
    public XEP_eAddDataOpeningType AddDataOpeningType { private get; set; }

    private XEP_eDefaultReinfAppStart DefaultReinfAppStart
    {
        // Order matters, because a non-empty start reinforcement wins over everything. Example:
        // IsStartReinfEmpty true, IsAppReinfEmpty false and RECENT give DEF_REINF_SECTION, while
        // NEW gives DEF_REINF_AUTO.
        get
        {
            if (!IsStartReinfEmpty) return XEP_eDefaultReinfAppStart.DEF_REINF_MEMBER;
            if (IsAppReinfEmpty) return XEP_eDefaultReinfAppStart.DEF_REINF_NO;
            if (AddDataOpeningType == XEP_eAddDataOpeningType.NEW) return XEP_eDefaultReinfAppStart.DEF_REINF_AUTO;
            return XEP_eDefaultReinfAppStart.DEF_REINF_SECTION;
        }
    }

    public bool IsStartReinfEmpty { get; set; }
    public bool IsAppReinfEmpty { private get; set; }
    public string AddDataName { private get; set; }
    public string MaterialLoadError { get; set; }
    #endregion Properties

    public XEP_AppStartUserInfo(IXEP_Resolver<IXEP_UserInfoItem> resUserInfoItem)
    {
        m_resUserInfoItem = resUserInfoItem;

        AddDataOpeningType = XEP_eAddDataOpeningType.NEW;

        IsStartReinfEmpty = false;

        IsAppReinfEmpty = false;

        AddDataName = string.Empty;
        MaterialLoadError = string.Empty;
    }

    /// <summary>
    /// Keep these values in line with the constructor defaults.
    /// </summary>
    public void Clear()
    {
        AddDataOpeningType = XEP_eAddDataOpeningType.NEW;

        IsStartReinfEmpty = false;

        IsAppReinfEmpty = false;

        AddDataName = string.Empty;
        MaterialLoadError = string.Empty;
    }
    public IXEP_UserInfoItem Create()
    {
        IXEP_UserInfoItem userInfo = m_resUserInfoItem.Resolve();

        // Content order is the opening line, then the default reinforcement line, then any
        // material load error.
        userInfo.Header = ResTrans.Language.APP_START;
        switch (AddDataOpeningType)
        {
            case XEP_eAddDataOpeningType.RECENT:
                userInfo.AddContent(string.Format(ResTrans.Language.OPEN_ADD_DATA, AddDataName));
                break;

            case XEP_eAddDataOpeningType.NEW:
                userInfo.AddContent(string.Format(ResTrans.Language.OPEN_NEW_ADD_DATA, AddDataName));
                break;

            default:
                XEP_Exceptions.Throw<NotImplementedException>(""); break;
        }


        switch (DefaultReinfAppStart)
        {
            case XEP_eDefaultReinfAppStart.DEF_REINF_MEMBER:
                userInfo.AddContent(ResTrans.Language.DEF_REIN_MEMBER);
                break;

            case XEP_eDefaultReinfAppStart.DEF_REINF_SECTION:
                userInfo.AddContent(ResTrans.Language.DEF_REINF_SECTION);
                break;

            case XEP_eDefaultReinfAppStart.DEF_REINF_AUTO:
                userInfo.AddContent(ResTrans.Language.DEF_REINF_AUTO);
                break;

            case XEP_eDefaultReinfAppStart.DEF_REINF_NO:
                userInfo.AddContent(ResTrans.Language.DEF_REINF_NO);
                break;

            default:
                XEP_Exceptions.Throw<NotImplementedException>(""); break;
        }

        // AddContent rejects empty text, so the error line is added only when one is set.
        if (!string.IsNullOrEmpty(MaterialLoadError))
        {
            userInfo.AddContent(MaterialLoadError);
        }

        return userInfo;
    }
}
