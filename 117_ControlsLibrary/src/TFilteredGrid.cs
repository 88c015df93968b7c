/*
 * Adds per-column value filters to a DataGridView whose DataSource is a DataTable. Each header
 * shows a small triangle, and a click in its leftmost 15 px opens a checked list of that column's
 * distinct values. When the list loses focus, the checked values become the column's filter. Each
 * column's Tag holds that filter term, such as (Name='a' OR Name='b'), or is empty. ApplyFilter
 * joins all the non-empty Tags with AND into the DataView's RowFilter, and the header painter
 * reads the same Tag to colour the triangle red.
 */
using Equations4;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ControlsLibrary
{
  public class TFilteredGrid : DataGridView
  {
    /// <summary>
    /// One hidden popup list serves every column; its Tag records which column it is currently
    /// showing.
    /// </summary>
    private CheckedListBox ListBox = new CheckedListBox()
    {
      Height = 200,
    };

    public TFilteredGrid() 
    {
      CellPainting += new DataGridViewCellPaintingEventHandler(TFilteredGrid_CellPainting);
      ListBox.Parent = this;
      ListBox.Visible = false;
      ListBox.CheckOnClick = true;
      // Closing the popup by moving focus away is the only way a selection is applied.
      ListBox.LostFocus += (sender, EventArg) => { ApplyFilter(); };
    }

    private void TFilteredGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      // RowIndex -1 selects header cells, and ColumnIndex >= 0 leaves out the top-left corner
      // cell, which keeps default painting.
      if ((e.RowIndex == -1) && (e.ColumnIndex >= 0))
      {
        e.PaintBackground(e.ClipBounds, true);
        // The text starts 15 px in, leaving room for the triangle at (2,5), (12,5), (7,15), which
        // points downward.
        e.Graphics.DrawString(Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font, new SolidBrush(e.CellStyle.ForeColor), e.CellBounds.Left + 15, e.CellBounds.Top + 3);
        PointF[] P = new PointF[3];
        P[0] = new Point(e.CellBounds.Left + 2, e.CellBounds.Top + 5);
        P[1] = new Point(e.CellBounds.Left + 12, e.CellBounds.Top + 5);
        P[2] = new Point(e.CellBounds.Left + 7, e.CellBounds.Top + 15);
        bool b = (Columns[e.ColumnIndex].Tag != null) && ((Columns[e.ColumnIndex].Tag.ToString() != ""));
        e.Graphics.FillPolygon(b ? Brushes.Red : Brushes.DarkGray, P);

        // Marking the cell handled stops the grid from painting the default header over this
        // drawing.
        e.Handled = true;
      }
      else e.Paint(e.ClipBounds, e.PaintParts);
    }

    protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)    
    {
      // e.X is relative to the header cell, so the 15 px threshold matches the triangle's area;
      // clicks elsewhere keep normal header behaviour, such as sorting.
      if (e.X < 15)
        ShowFilter(e.ColumnIndex);
      else base.OnColumnHeaderMouseClick(e);
    }

    private void ShowFilter(int ColIndex)
    {
      ListBox.Items.Clear();
      int MaxSize = 0;      
      foreach (DataRow Row in (DataSource as DataTable).Rows)      
      {
        // Adds each distinct string only once. MaxSize ends as the length in characters of the
        // longest value.
        if (!ListBox.Items.Contains(Row[ColIndex].ToString()))
        {
          ListBox.Items.Add(Row[ColIndex].ToString());
          MaxSize = Math.Max(MaxSize, Row[ColIndex].ToString().Length);
        }
      }
      for (int I = 0; I < ListBox.Items.Count; I++)
      {
        // An item starts checked when its whole Name='value' term is one of the OR-joined terms
        // of the column's current filter expression.
        string ColFilter = (Columns[ColIndex].Tag ?? "").ToString();
        // Removes the Tag's outer parentheses and wraps the result in " OR ", so each term can be
        // matched whole. The Tag (City='Oslo' OR City='Rome') becomes " OR City='Oslo' OR
        // City='Rome' OR ", so the item Rome starts checked and Ro does not. Quotes are doubled as
        // in ApplyFilter.
        string Terms = " OR " + (ColFilter.Length > 1 ? ColFilter.Substring(1, ColFilter.Length - 2) : "") + " OR ";
        ListBox.SetItemChecked(I, Terms.Contains(" OR " + Columns[ColIndex].Name + "='" + ListBox.Items[I].ToString().Replace("'", "''") + "' OR "));
      }

      ListBox.Location = new Point(GetColumnDisplayRectangle(ColIndex, true).Left, 20);
      // Allows 5 px per character plus 30, with at least 150: a longest value of 30 characters
      // gives 180 px.
      ListBox.Width = Math.Max(150, 30 + 5 * MaxSize);
      ListBox.Visible = true;
      ListBox.Focus();
      // ApplyFilter reads this index to know which column the checked values belong to.
      ListBox.Tag = ColIndex;
    }

    private void ApplyFilter()
    {      
      ListBox.Visible = false;      
      int ColIndex = (int)ListBox.Tag;
      string FieldName = Columns[ColIndex].Name;

      if (ListBox.CheckedItems.Count > 0)
      {
        string L = "";
        foreach (object CheckedItem in ListBox.CheckedItems)
          L += " OR " + FieldName + "='" + CheckedItem.ToString().Replace("'", "''") + "'";
        // Substring(4) removes the leading " OR ", so checking a and b gives (Name='a' OR
        // Name='b').
        Columns[ColIndex].Tag = "(" + L.Substring(4) + ")";
        Columns[ColIndex].HeaderCell.Style.Font = new Font(Font, FontStyle.Bold);
        Columns[ColIndex].HeaderCell.Style.ForeColor = Color.Red;
      }
      else
      {
        // With nothing checked, the column's filter is cleared and its header returns to regular
        // style.
        Columns[ColIndex].Tag = "";
        Columns[ColIndex].HeaderCell.Style.Font = new Font(Font, FontStyle.Regular);
        Columns[ColIndex].HeaderCell.Style.ForeColor = DefaultCellStyle.ForeColor;
      }

      string Filter = "";
      foreach (DataGridViewColumn Col in Columns)
      {
        if ((Col.Tag ?? "").ToString() != "")
          Filter += " AND " + Col.Tag.ToString();
      }

      // Substring(5) removes the leading " AND ". Two filtered columns give (A='x') AND (B='y' OR
      // B='z').
      if (Filter != "")
        (DataSource as DataTable).DefaultView.RowFilter = Filter.Substring(5);
      else  (DataSource as DataTable).DefaultView.RowFilter = "";
    }
  }
}
