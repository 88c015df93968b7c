#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CalcEditor.ExcelImport.Parser;

#endregion

namespace CalcEditor
{
  /// <summary>
  /// Imports an Excel sheet as script: each formula cell becomes an assignment to its cell, the
  /// formula converted by the Excel import parser. The cells the formulas use are listed in a
  /// TExcelVarGrid, where the author gives them names and descriptions; the code follows the names.
  /// The input cells (used by the formulas, with no formula of their own) are declared first,
  /// with the sheet's values.
  /// </summary>
  public class TExcelImportWizard : Form
  {
    private TExcelVarGrid VarGrid;
    private TextBox CodeBox;
    private Button BTN_OK;
    private Button BTN_Cancel;

    private List<XLS_Expression> Expressions = new List<XLS_Expression>();

    /// <summary>The cells used by the sheet's formulas, formula cells first in sheet order.</summary>
    public List<TExcelVariable> Variables = new List<TExcelVariable>();

    public TExcelImportWizard()
    {
      InitializeComponent();
      VarGrid.VariablesChanged += (s, e) => UpdateCode();
    }

    /// <summary>
    /// Asks for a workbook, converts it and shows the variables and the code. False when no file
    /// is chosen or the dialog is closed without OK.
    /// </summary>
    public bool MyShow(out string Code, out IEnumerable<TExcelVariable> Vars)
    {
      Code = "";
      Vars = Variables;
      using (OpenFileDialog OD = new OpenFileDialog() { Filter = "Excel workbook (*.xlsx)|*.xlsx" })
      {
        if (OD.ShowDialog() != DialogResult.OK) return false;
        try
        {
          LoadFile(OD.FileName);
        }
        catch (Exception E)
        {
          MessageBox.Show(E.Message);
          return false;
        }
      }
      if (ShowDialog() != DialogResult.OK) return false;
      Code = this.Code;
      return true;
    }

    /// <summary>
    /// Reads the first sheet with content and converts its formulas, row after row. A formula
    /// the parser does not take is kept as a remark with the reason.
    /// </summary>
    public void LoadFile(string FileName)
    {
      string[,] Table = OpenXMLTools.ReadXLSX(FileName);
      TXLS_Parser Parser = new TXLS_Parser(new TXLS_Lexer());
      List<string> Cells = new List<string>();

      Expressions.Clear();
      for (int Y = 0; Y < Table.GetLength(1); Y++)
        for (int X = 0; X < Table.GetLength(0); X++)
        {
          string Formula = Table[X, Y];
          if (Formula == null || !Formula.StartsWith("=")) continue;
          string Cell = OpenXMLTools.PointToExcelLoc(Y, X);
          // The cell is assigned its formula: "C1=A1+B1" is read as C1=(A1+B1).
          if (Parser.Parse(Cell + Formula))
          {
            Expressions.Add(Parser.Result);
            Cells.AddRange(Parser.Variables.Where(V => !Cells.Contains(V)));
          }
          else
            Expressions.Add(new XLS_Error("// " + Cell + Formula + "  (" + Parser.Error + ")"));
        }

      Variables = Cells.Select(C => new TExcelVariable(C)).ToList();
      VarGrid.Table = Table;
      VarGrid.DataSource = Variables;
      UpdateCode();
    }

    /// <summary>The script of the sheet with the variables' current names.</summary>
    public string Code
    {
      get { return CodeBox.Text; }
    }

    private void UpdateCode()
    {
      XLS_Variable.VarNames.Clear();
      foreach (TExcelVariable V in Variables) XLS_Variable.VarNames[V.Cell] = V.Name;
      TCodeContext Context = new TCodeContext();
      CodeBox.Text = string.Concat(Variables.Select(Declaration)) + string.Concat(Expressions.Select(E => "\r\n" + E.GetCode(Context, true)));
    }

    /// <summary>The declaration of an input cell with its value (a number, 0 when empty, else a text); none for a formula cell.</summary>
    private string Declaration(TExcelVariable V)
    {
      Point P = OpenXMLTools.ExcelLocToPoint(V.Cell);
      string Value = P.X < VarGrid.Table.GetLength(0) && P.Y < VarGrid.Table.GetLength(1) ? VarGrid.Table[P.X, P.Y] ?? "" : "";
      if (Value.StartsWith("=")) return "";
      double Number;
      if (double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Number) || Value == "")
        return "\r\ndouble " + V.Name + " = " + Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";";
      return "\r\nstring " + V.Name + " = \"" + Value + "\";";
    }

    private void InitializeComponent()
    {
      VarGrid = new TExcelVarGrid();
      CodeBox = new TextBox();
      BTN_OK = new Button();
      BTN_Cancel = new Button();
      SplitContainer Split = new SplitContainer();
      Panel Buttons = new Panel();

      Split.Dock = DockStyle.Fill;
      Split.Orientation = Orientation.Horizontal;
      VarGrid.Dock = DockStyle.Fill;
      VarGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      VarGrid.AllowUserToAddRows = false;
      Split.Panel1.Controls.Add(VarGrid);
      CodeBox.Dock = DockStyle.Fill;
      CodeBox.Multiline = true;
      CodeBox.ReadOnly = true;
      CodeBox.ScrollBars = ScrollBars.Both;
      CodeBox.Font = new Font(FontFamily.GenericMonospace, 9);
      Split.Panel2.Controls.Add(CodeBox);

      Buttons.Dock = DockStyle.Bottom;
      Buttons.Height = 36;
      BTN_OK.Text = "OK";
      BTN_OK.DialogResult = DialogResult.OK;
      BTN_OK.Location = new Point(8, 6);
      BTN_Cancel.Text = "Cancel";
      BTN_Cancel.DialogResult = DialogResult.Cancel;
      BTN_Cancel.Location = new Point(92, 6);
      Buttons.Controls.Add(BTN_OK);
      Buttons.Controls.Add(BTN_Cancel);

      Controls.Add(Split);
      Controls.Add(Buttons);
      AcceptButton = BTN_OK;
      CancelButton = BTN_Cancel;
      Text = "Import Excel sheet";
      Size = new Size(640, 520);
      StartPosition = FormStartPosition.CenterParent;
    }
  }
}
