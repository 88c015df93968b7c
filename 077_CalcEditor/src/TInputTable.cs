/*
 * Displays a string table, indexed as [column, row], with spreadsheet-style column headers and
 * 1-based row numbers; formulas starting with '=' are tinted salmon. The user marks selected
 * non-empty cells green through the context menu or the toolbar, and unmarking restores each
 * cell's original colour. After every mark or unmark, `UpdateOutput` rescans the whole grid, turns
 * each green cell into an output line and raises `SelectionChanged` with that list. Assigning a
 * non-null `Table` rebuilds the grid from scratch.
 */
#region UsingDirectives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

#endregion

namespace CalcEditor
{
  public delegate void TSelectionChangedDelegate(object sender, TSelectionChangedEventArgs e);

  public partial class TInputTable : UserControl
  {
    public event TSelectionChangedDelegate SelectionChanged;
    private String[,] _Table;

    public String[,] Table
    {
      get { return _Table; }
      set
      {
        // Assigning null keeps the grid as it was.
        _Table = value;
        if (_Table != null)
          UpdateGrid();
      }
    }

    /// <summary>
    /// Far alignment right-aligns the row numbers; only the vertical alignment is centred.
    /// </summary>
    private StringFormat CenterFormat = new StringFormat()
    {
      Alignment = StringAlignment.Far,
      LineAlignment = StringAlignment.Center
    };

    public TInputTable()
    {
      InitializeComponent();
    }

    #region Event Handlers

    private void Grid_SelectionChanged(object sender, EventArgs e)
    {
      IM_SelectCells.Enabled = IM_UnselectCells.Enabled = Grid.SelectedCells.Count > 0;
    }

    private void Grid_Leave(object sender, EventArgs e)
    {
      // Clearing the selection also raises `SelectionChanged`, which disables both toolbar
      // buttons.
      Grid.ClearSelection();
    }

    private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      // Leaves 5 px at the right of the header so the number does not touch its border.
      Rectangle Rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, Grid.RowHeadersWidth - 5, e.RowBounds.Height);
      var graphics = e.Graphics;
      graphics.DrawString((e.RowIndex + 1).ToString(), Grid.Font, Brushes.Black, Rect, CenterFormat);
    }

    #endregion Event Handlers

    #region Context Menu Event Handlers

    private void CM_Select_Click(object sender, EventArgs e)
    {
      SelectCells();
    }

    private void CM_Unselect_Click(object sender, EventArgs e)
    {
      UnSelectCells();
    }

    #endregion Context Menu Event Handlers

    #region Commands

    public void SelectCells()
    {
      foreach (DataGridViewCell Cell in Grid.SelectedCells)
      {
        // Empty cells are never marked, so `UpdateOutput` can read the first character of every
        // green cell.
        if (Cell.Value.ToString() != "")
          Cell.Style.BackColor = Color.LightGreen;
      }
      UpdateOutput();
    }

    public void UnSelectCells()
    {
      foreach (DataGridViewCell Cell in Grid.SelectedCells)
      {
        // The Tag holds the salmon colour that `UpdateGrid` gave to formula cells.
        if (Cell.Tag is Color)
          Cell.Style.BackColor = (Color)Cell.Tag;
        else
          Cell.Style.BackColor = SystemColors.Window;
      }
      UpdateOutput();
    }
    #endregion Commands

    #region Local Methods

    /// <summary>
    /// Scans row by row. Example: "=A1*2" in column B, row index 2, becomes "B3=A1*2", while the
    /// text "abc" becomes TEXT("abc"). The event is raised even when no cell is green.
    /// </summary>
    public void UpdateOutput()
    {
      List<String> Lines = new List<string>();
      foreach (DataGridViewRow R in Grid.Rows)
        foreach (DataGridViewCell c in R.Cells)
          if (c.Style.BackColor == Color.LightGreen)
          {
            String Line = c.Value.ToString();
            if (Line[0] == '=')
              Line = Grid.Columns[c.ColumnIndex].HeaderText + (c.RowIndex + 1).ToString() + Line;
            else
              Line = "TEXT(\"" + Line + "\")";
            Lines.Add(Line);
          }
      if (SelectionChanged != null)
        SelectionChanged(this, new TSelectionChangedEventArgs(Lines));
    }

    private void UpdateGrid()
    {
      Grid.Rows.Clear();
      Grid.Columns.Clear();
      // The first dimension gives the columns and the second gives the rows.
      for (int c = 0; c < Table.GetLength(0); c++)
      {
        String Name = OpenXMLTools.ColumnIndexToName(c);
        Grid.Columns.Add(Name, Name);
      }
      for (int r = 0; r < Table.GetLength(1); r++)
      {
        // The values passed here are overwritten, because the inner loop assigns every cell of the
        // row.
        Grid.Rows.Add(r, "");
        for (int c = 0; c < Table.GetLength(0); c++)
          if ((Table[c, r] ?? "") != "")
          {
            Grid[c, r].Value = Table[c, r];
            if (Table[c, r][0] == '=')
            {
              // The colour is also kept in the Tag so unmarking can bring it back.
              Grid[c, r].Tag = Color.LightSalmon;
              Grid[c, r].Style.BackColor = Color.LightSalmon;
            }
          }
          else
            Grid.Rows[r].Cells[c].Value = "";
      }
    }

    #endregion Local Methods
  }

  public class TSelectionChangedEventArgs : EventArgs
  {
    public List<string> Lines;

    public TSelectionChangedEventArgs(List<string> _Lines)
    {
      Lines = _Lines;
    }
  }
}
