/*
 * Holds one user message as a header, an info type and a list of content lines, and renders those
 * lines as text.
 */
using System.Collections.Generic;
using System.Text;

using PrideLor.Exceptions;

using XEP_SectionCheckInterfaces.UserInfo;
using System;

namespace XEP_UserInfoManager.Concrete;
public class XEP_UserInfoItem : IXEP_UserInfoItem
{
    public const string c_lineInfoStartSign = "*";

    #region Properties
    public IList<string> Contents { get; private set; }

    public XEP_eUserAction4InfoType InfoType { get; set; }

    public string Header { get; set; }

    #endregion Properties

    public XEP_UserInfoItem()
    {
        Header = string.Empty;
        Contents = new List<string>();
        InfoType = XEP_eUserAction4InfoType.eInvalid;
    }

    /// <summary>
    /// Each line gets the star prefix and a line break, so Contents "A","B" render as "*A" and "*B"
    /// on two lines, and no contents give an empty string.
    /// </summary>
    public string GetContent()
    {
        StringBuilder info = new StringBuilder();
        foreach (var item in Contents)
        {
            info.AppendLine($"{c_lineInfoStartSign}{item}");
        }
        return info.ToString();
    }
    public void AddContent(string content)
    {
        XEP_Exceptions.CheckBool<ArgumentException>(string.IsNullOrEmpty(content));
        Contents.Add(content);
    }
}
