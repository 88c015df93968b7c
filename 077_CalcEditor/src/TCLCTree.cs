using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CalcEditor
{
  /// <summary>
  /// The tree of the extern calculations the script loads: the WPF view of WpfControls in an
  /// ElementHost (which needs WPF: under Mono the pane cannot be made). A node opens its
  /// calculation in an extern editor; a top node scrolls the code to the line that loads it.
  /// </summary>
  public class TCLCTree : UserControl
  {
    public TCLCTree(TCalcEditor CalcEditor)
    {
      var View = new WpfControls.TCLCTreeView { Calculation = CalcEditor.MasterCLC.ParentCalc };
      View.OpenCLC += (S, E) => CalcEditor.AddExternCodeEditor(E.CLC);
      View.ScrollToCodeLine += (S, E) => CalcEditor.CodeEditor.ScrollTo(E.CodeLine - 1);
      Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = View });
    }
  }
}
