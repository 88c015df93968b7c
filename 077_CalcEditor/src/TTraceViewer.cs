using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CalcEditor
{
  /// <summary>
  /// The trace of the last run in a pane: the WPF trace view of WpfControls in an ElementHost
  /// (which needs WPF: under Mono the pane cannot be made).
  /// </summary>
  public class TTraceViewer : UserControl
  {
    private readonly TCalcEditor CalcEditor;
    private readonly WpfControls.TTrace_WPF View = new WpfControls.TTrace_WPF { UsedInCalcEditor = true };

    public TTraceViewer(TCalcEditor CalcEditor)
    {
      this.CalcEditor = CalcEditor;
      Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = View });
    }

    /// <summary>While debugging the view cannot run the calculation again.</summary>
    public bool Debugging
    {
      get { return View.Debugging; }
      set { View.Debugging = value; }
    }

    /// <summary>Shows the trace of the calculation's last run.</summary>
    public void UpdateTrace()
    {
      View.MasterCLC = CalcEditor.MasterCLC;
      View.UpdateTrace("");
    }
  }
}
