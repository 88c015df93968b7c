#region using directives

using System;
using System.Windows.Forms;

#endregion

namespace ControlsLibrary
{
  public class TExtendedComboBox : ToolStripComboBox
  {
    private bool BlockChangeEvents = false;

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      if (BlockChangeEvents)
        return;
      base.OnSelectedIndexChanged(e);
    }

    /// <summary>
    /// BlockEvent suppresses the change event for this one assignment. Invoke is synchronous, so
    /// the flag is cleared only after the change has been handled. Parent must already be set.
    /// </summary>
    public void SetSelectedIndex(int NewIndex, bool BlockEvent = false)
    {
      BlockChangeEvents = BlockEvent;
      if (Parent.InvokeRequired)
        Parent.Invoke(new Action(() => { SelectedIndex = NewIndex; }));
      else
        SelectedIndex = NewIndex;
      BlockChangeEvents = false;
    }

    public int GetSelectedIndex()
    {
      // Reads through the owning ToolStrip's thread; Parent must be set.
      if (Parent.InvokeRequired)
        return (int)Parent.Invoke(new Func<int>(() => { return SelectedIndex; }));
      else return SelectedIndex;
    }
  }
}
