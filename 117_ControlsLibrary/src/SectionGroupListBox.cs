/*
 * Forwards each change of selection in this list to the owning library control's group handler.
 */
using System;
using System.Windows.Forms;

namespace ControlsLibrary
{
  internal class SectionGroupListBox : ListBox
  {
    internal TSteelSectionLibrary2 LibraryParent;

    // Event handling
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      LibraryParent.GroupList_SelectedIndexChanged(this, e);
    }
  }
}
