/*
 * Builds the application-start message shown to the user. Callers set the opening type, the data
 * name, the reinforcement flags and any material load error, and Create turns them into one
 * resolved info item. That item gets up to three content lines in a fixed order: how the
 * additional data was opened, where the default reinforcement came from, and then the material
 * error if one is set. The private DefaultReinfAppStart property picks the reinforcement line from
 * the two flags and the opening type. Several properties have public setters but private getters,
 * so their values reach the outside only through Create's output.
 */
using System;

using XEP_Prism.Interfaces;

using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.UserInfo;

using PrideLor.Exceptions;

namespace XEP_UserInfoManager.Concrete;
public class XEP_AppStartUserInfo : IXEP_AppStartUserInfo
{
    #region Fields
    /// <summary>
    /// Create calls Resolve on this once per call to get the item it fills and returns.
    /// </summary>
    private readonly IXEP_Resolver<IXEP_UserInfoItem> m_resUserInfoItem;
    #endregion Fields

    #region Properties
    public XEP_eAddDataOpeningType AddDataOpeningType { private get; set; }

    private XEP_eDefaultReinfAppStart DefaultReinfAppStart
    {
        // Order matters, because a non-empty start reinforcement wins over everything. Example:
        // IsStartReinfEmpty true, IsAppReinfEmpty false and eDataAlreadyCreated give eLoadFromSection, while
        // eNewAddData gives eAdded2EmptySection.
        get
        {
            if (!IsStartReinfEmpty) return XEP_eDefaultReinfAppStart.eLoadFromMember;
            if (IsAppReinfEmpty) return XEP_eDefaultReinfAppStart.eNoReinf;
            if (AddDataOpeningType == XEP_eAddDataOpeningType.eNewAddData) return XEP_eDefaultReinfAppStart.eAdded2EmptySection;
            return XEP_eDefaultReinfAppStart.eLoadFromSection;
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

        // With these defaults Create reports newly created additional data and, because
        // IsStartReinfEmpty is false, the load-from-member reinforcement line.
        AddDataOpeningType = XEP_eAddDataOpeningType.eNewAddData;

        IsStartReinfEmpty = false;

        IsAppReinfEmpty = false;

        AddDataName = string.Empty;
        MaterialLoadError = string.Empty;
    }

    /// <summary>
    /// Restores exactly the values the constructor sets, so a reused instance does not carry an
    /// earlier name or material error into the next Create.
    /// </summary>
    public void Clear()
    {
        AddDataOpeningType = XEP_eAddDataOpeningType.eNewAddData;

        IsStartReinfEmpty = false;

        IsAppReinfEmpty = false;

        AddDataName = string.Empty;
        MaterialLoadError = string.Empty;
    }
    public IXEP_UserInfoItem Create()
    {
        IXEP_UserInfoItem userInfo = m_resUserInfoItem.Resolve();

        userInfo.Header = ResTrans.Language.APP_START;
        // Only the two listed opening types produce a line, and AddDataName is formatted into the
        // chosen resource text.
        switch (AddDataOpeningType)
        {
            case XEP_eAddDataOpeningType.eDataAlreadyCreated:
                userInfo.AddContent(string.Format(ResTrans.Language.OPEN_ADD_DATA, AddDataName));
                break;

            case XEP_eAddDataOpeningType.eNewAddData:
                userInfo.AddContent(string.Format(ResTrans.Language.OPEN_NEW_ADD_DATA, AddDataName));
                break;

            default:
                XEP_Exceptions.Throw<NotImplementedException>(""); break;
        }


        switch (DefaultReinfAppStart)
        {
            case XEP_eDefaultReinfAppStart.eLoadFromMember:
                userInfo.AddContent(ResTrans.Language.DEF_REIN_MEMBER);
                break;

            case XEP_eDefaultReinfAppStart.eLoadFromSection:
                userInfo.AddContent(ResTrans.Language.DEF_REINF_SECTION);
                break;

            case XEP_eDefaultReinfAppStart.eAdded2EmptySection:
                userInfo.AddContent(ResTrans.Language.DEF_REINF_AUTO);
                break;

            case XEP_eDefaultReinfAppStart.eNoReinf:
                userInfo.AddContent(ResTrans.Language.DEF_REINF_NO);
                break;

            default:
                XEP_Exceptions.Throw<NotImplementedException>(""); break;
        }

        // The material error is optional: null or empty adds nothing, and otherwise the text
        // becomes its own line.
        if (!string.IsNullOrEmpty(MaterialLoadError))
        {
            userInfo.AddContent(MaterialLoadError);
        }

        return userInfo;
    }
}
