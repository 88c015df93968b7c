/*
 * Maps an info type to a header and one content line from the language resources, and fills an
 * info item with them.
 */
using PrideLor.Exceptions;

using XEP_SectionCheckInterfaces.UserInfo;

using System;

namespace XEP_UserInfoManager.Infrastructure;
public static class XEP_eUserAction4InfoTypeParser
{
    public static void ParseMe(this IXEP_UserInfoItem info, XEP_eUserAction4InfoType type)
    {
        info.Header = ParseHeader(type);
        info.AddContent(ParseContent1st(type));
        info.InfoType = type;
    }
    public static string ParseContent1st(XEP_eUserAction4InfoType type)
    {
        // Only eReinfModifiedNotSaved and eReinfModifiedSaveNotPossible are handled; any other value, eInvalid included,
        // reaches Throw<NotImplementedException>.
        switch (type)
        {
            case XEP_eUserAction4InfoType.eReinfModifiedNotSaved:
                return ResTrans.Language.REINF_MODIF_NOT_SAVED;

            case XEP_eUserAction4InfoType.eReinfModifiedSaveNotPossible:
                // Both resource texts form a single content entry joined by a line break, so
                // GetContent puts the star only before the first of the two lines.
                return ResTrans.Language.REINF_MODIF_CAN_NOT_BE_SAVED_1 + Environment.NewLine + ResTrans.Language.REINF_MODIF_CAN_NOT_BE_SAVED_2;

            default:
                XEP_Exceptions.Throw<NotImplementedException>("");
                break;
        }
        // Reached only through the default branch.
        return string.Empty;
    }
    /// <summary>
    /// Both handled types share one header text, and other values take the same default path as
    /// ParseContent1st.
    /// </summary>
    public static string ParseHeader(XEP_eUserAction4InfoType type)
    {
        switch (type)
        {
            case XEP_eUserAction4InfoType.eReinfModifiedNotSaved:
            case XEP_eUserAction4InfoType.eReinfModifiedSaveNotPossible:
                return ResTrans.Language.REINF_MODIFICATION;

            default:
                XEP_Exceptions.Throw<NotImplementedException>("");
                break;
        }
        return string.Empty;
    }
}
