/*
 * Shows Excel cells as a three-column grid of cell address, variable name and description, and
 * fills the name or description from a picked neighbouring table cell. A right-click on the name
 * or description column opens the shared picker dialog, which returns an offset. Each selected row
 * then reads `Table` at its own cell address plus that offset. `Table` must be set before such a
 * click. Name edits and every finished edit raise `VariablesChanged`.
 */
#region UsingDirectives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace CalcEditor
{
  public class TExcelVarGrid : DataGridView
  {
    public event EventHandler VariablesChanged;
    /// <summary>
    /// One picker form is created with the grid and reused for every right-click.
    /// </summary>
    private TGridSelectorForm GridSelectorForm = new TGridSelectorForm();
    public String[,] Table = null;

    public TExcelVarGrid()
      : base()
    {
      // Only the three columns below appear; their `DataPropertyName` values match the properties
      // of `TExcelVariable`.
      AutoGenerateColumns = false;
      Columns.Clear();
      Columns.Add(new DataGridViewTextBoxColumn()
      {
        DataPropertyName = "Cell",
        HeaderText = "Excel cell",
        FillWeight = 100
      });
      Columns.Add(new DataGridViewTextBoxColumn()
      {
        DataPropertyName = "Name",
        HeaderText = "Variable name",
        FillWeight = 100
      });
      Columns.Add(new DataGridViewTextBoxColumn()
      {
        DataPropertyName = "Description",
        HeaderText = "Variable description",
        FillWeight = 400
      });
    }

    protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
        if ((e.ColumnIndex == 1) || (e.ColumnIndex == 2))
        {
          // Blocks until the picker closes, then returns the hovered cell's offset from its centre
          // cell.
          Point RelAddress = GridSelectorForm.MyShow();
          foreach (DataGridViewCell Cell in SelectedCells)
          {
            // Every selected cell is overwritten, whatever its column, using the address in column
            // 0 of its own row; normalisation depends only on the clicked column being the name
            // column.
            Cell.Value = GetCellValue(Rows[Cell.RowIndex].Cells[0].Value.ToString(), RelAddress, e.ColumnIndex == 1);
          }
          if (e.ColumnIndex == 1)
            OnVariablesChanged();
        }
      // The base call comes after the loop, so the loop works on the selection as it stood before
      // this click.
      base.OnCellMouseDown(e);
    }

    protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
    {
      base.OnCellEndEdit(e);
      OnVariablesChanged();
    }

    /// <summary>
    /// Example: if `Pt` is (2,5) and the offset is (1,-1), `Table[3,4]` is read. An out-of-range
    /// point falls back to `SourceCell`. With `Norm`, "x = 1" becomes "x1", and an empty result
    /// also falls back to `SourceCell`.
    /// </summary>
    private String GetCellValue(String SourceCell, Point RelAddress, Boolean Norm)
    {
      Point Pt = OpenXMLTools.ExcelLocToPoint(SourceCell);
      Point Loc = new Point(Pt.X + RelAddress.X, Pt.Y + RelAddress.Y);
      String Content;
      if ((Loc.X < Table.GetLength(0)) && (Loc.Y < Table.GetLength(1)) && (Loc.X >= 0) && (Loc.Y >= 0))
        Content = (Table[Loc.X, Loc.Y] ?? "").ToString();
      else
        Content = SourceCell;
      if (Norm)
      {
        Content = Content.Replace(" ", "").Replace("=", "");
        if (String.IsNullOrEmpty(Content))
          Content = SourceCell;
      }

      return Content;
    }

    private void OnVariablesChanged()
    {
      if (VariablesChanged != null)
        VariablesChanged(this, new EventArgs());
    }
  }

  /// <summary>
  /// Row object for the grid: `Cell` is fixed at construction, `Name` starts as the cell address
  /// and `Description` starts empty.
  /// </summary>
  public class TExcelVariable
  {
    public String Cell
    {
      get;
      private set;
    }

    public String Name
    {
      get;
      set;
    }

    public String Description
    {
      get;
      set;
    }

    public TExcelVariable(String _Cell)
    {
      Cell = _Cell;
      Name = _Cell;
      Description = "";
    }
  }
}
