/*
 * Declares the library's shared event delegate and enumerations; eAlphabet and eCharScript reserve
 * -1 for Undefined.
 */
using System;

using System.Windows.Forms;

namespace ControlsLibrary
{
    public delegate void DialogEvent(object sender, DialogEventArgs e);

    public enum eAlphabet : int { Undefined = -1, Standard = 0, Greek = 1 }
    public enum eCharScript : int { Undefined = -1, Standard = 0, Upper = 1, Lower = 2 }
    /// <summary>
    /// Numbering starts at 1, so a default eColType value of 0 names no member.
    /// </summary>
    public enum eColType { Numeric = 1, String = 2, Bool = 3 }
    public enum eDescriptionPosition { Invisible, Left, Top }
    public enum eDialog { Main, MemberData, Setup, Command }
    public enum eEventType { BookMarkClick, OpenRTF }
    public enum VisibleState { Visible, StartOfHiddenBlock, Hidden}
}
