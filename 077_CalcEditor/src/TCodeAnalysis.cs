using System.Linq;
using System.Windows.Forms;
using Equations4;

namespace CalcEditor
{
  /// <summary>
  /// The variables of the calculation that its input dialog sets (those a dialog lets the user
  /// enter), with their ESA ids; a double click goes to the first line that names the variable.
  /// </summary>
  public class TCodeAnalysis : UserControl
  {
    private readonly TCalcEditor CalcEditor;
    internal readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

    public TCodeAnalysis(TCalcEditor CalcEditor)
    {
      this.CalcEditor = CalcEditor;
      Grid.Columns.Add("Name", "Variable");
      Grid.Columns.Add("ESA_ID", "ESA ID");
      Grid.Columns.Add("Line", "First line");
      Grid.CellDoubleClick += (S, E) => { if (E.RowIndex >= 0 && Grid[2, E.RowIndex].Value is int L && L > 0) CalcEditor.CodeEditor.ScrollTo(L - 1); };
      Controls.Add(Grid);
      UpdateDialogVars();
    }

    public void UpdateDialogVars()
    {
      Grid.Rows.Clear();
      string[] Lines = CalcEditor.CodeEditor.ETB.Text.Split('\n');
      foreach (TVariable V in CalcEditor.MasterCLC.ParentCalc.Variables.InOrder.Where(V => V.IsInput && V.VariableType != eOpType.otObject))
      {
        int Line = System.Array.FindIndex(Lines, L => System.Text.RegularExpressions.Regex.IsMatch(L, @"\b" + System.Text.RegularExpressions.Regex.Escape(V.Name) + @"\b")) + 1;
        Grid.Rows.Add(V.Name, V.ESA_ID, Line);
      }
    }
  }
}
