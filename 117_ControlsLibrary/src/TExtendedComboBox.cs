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
    /// the flag is cleared only after the change has been handled. The item must belong to a tool strip (Owner):
    /// its Parent is set only once the strip has laid it out, which under Mono is not before it is shown.
    /// </summary>
    public void SetSelectedIndex(int NewIndex, bool BlockEvent = false)
    {
      BlockChangeEvents = BlockEvent;
      if (Owner.InvokeRequired)
        Owner.Invoke(new Action(() => { SelectedIndex = NewIndex; }));
      else
        SelectedIndex = NewIndex;
      BlockChangeEvents = false;
    }

    public int GetSelectedIndex()
    {
      // Reads through the owning ToolStrip's thread.
      if (Owner.InvokeRequired)
        return (int)Owner.Invoke(new Func<int>(() => { return SelectedIndex; }));
      else return SelectedIndex;
    }
  }
}
