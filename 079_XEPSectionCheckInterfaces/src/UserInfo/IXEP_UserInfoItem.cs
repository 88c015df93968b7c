/*
 * Defines user info kinds, default start-up reinforcement options, and a headed message item whose
 * text is built from appended strings.
 */
using System;
using System.Collections.Generic;

namespace XEP_SectionCheckInterfaces.UserInfo
{
  public enum XEP_eUserAction4InfoType
  {
    /// <summary>
    /// As the first member, eInvalid is the enum's default zero value.
    /// </summary>
    eInvalid,
    eReinfModifiedNotSaved,
    eReinfModifiedSaveNotPossible,
  }

  public enum XEP_eDefaultReinfAppStart
  {
    eLoadFromMember,
    eLoadFromSection,
    eAdded2EmptySection,
    eNoReinf,
  }

  public interface IXEP_UserInfoItem
  {
    XEP_eUserAction4InfoType InfoType { get; set; }
    void AddContent(String content);
    string GetContent();
    string Header { get; set; }
    /// <summary>
    /// Get-only list; AddContent is the way to append text.
    /// </summary>
    IList<string> Contents { get; }
  }
}
