/*
 * Forwards each change of selection in this list to the owning library control's section-list
 * handler.
 */
using System;
using System.Windows.Forms;
using Equations4;

namespace ControlsLibrary
{ 
  internal class SectionListListBox : ListBox
  {
    internal TSteelSectionLibrary2 LibraryParent;

    // Event handling
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      LibraryParent.SectionList_SelectedIndexChanged(this, e);
    }
  }
}
