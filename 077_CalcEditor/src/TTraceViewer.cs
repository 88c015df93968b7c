using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CalcEditor
{
  /// <summary>
  /// The trace of the last run in a pane: the WPF trace view of WpfControls in an ElementHost
  /// (which needs WPF: under Mono the pane cannot be made). The view is kept as an object, so
  /// that the editor, which names this class, loads where WPF is missing.
  /// </summary>
  public class TTraceViewer : UserControl
  {
    private readonly TCalcEditor CalcEditor;
    private readonly object View;

    public TTraceViewer(TCalcEditor CalcEditor)
    {
      this.CalcEditor = CalcEditor;
      View = CreateView(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static object CreateView(Control Parent)
    {
      var V = new WpfControls.TTrace_WPF { UsedInCalcEditor = true };
      Parent.Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = V });
      return V;
    }

    /// <summary>While debugging the view cannot run the calculation again.</summary>
    public bool Debugging
    {
      get { return GetDebugging(View); }
      set { SetDebugging(View, value); }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool GetDebugging(object View) { return ((WpfControls.TTrace_WPF)View).Debugging; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void SetDebugging(object View, bool Value) { ((WpfControls.TTrace_WPF)View).Debugging = Value; }

    /// <summary>Shows the trace of the calculation's last run.</summary>
    public void UpdateTrace() { UpdateTrace(View, CalcEditor.MasterCLC); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void UpdateTrace(object View, Equations4.TMasterCLC MasterCLC)
    {
      ((WpfControls.TTrace_WPF)View).MasterCLC = MasterCLC;
      ((WpfControls.TTrace_WPF)View).UpdateTrace("");
    }
  }
}
