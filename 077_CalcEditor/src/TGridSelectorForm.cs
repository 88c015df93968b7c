/*
 * Shows a small modal grid where the cell under the mouse is painted green and a fixed centre cell
 * blue. `MyShow` opens it at the mouse pointer and waits for a click to close it. It then returns
 * the hovered cell minus the centre cell as a relative offset.
 */
#region UsingDirectives

using System.Drawing;
using System.Windows.Forms;


#endregion

namespace CalcEditor
{
  public partial class TGridSelectorForm : Form
  {
    public TGridSelectorForm()
    {
      InitializeComponent();
      // Overrides the (-1,-1) set by the `TGridSelector` constructor, so offsets are measured from
      // column 3, row 3.
      GridSelector.CenterCell = new Point(3, 3);
    }

    public Point MyShow()
    {
      // A manual start position puts the dialog's top-left corner at the pointer's screen
      // position.
      StartPosition = FormStartPosition.Manual;
      Left = (Control.MousePosition.X);
      Top = (Control.MousePosition.Y);
      ShowDialog();
      // Example: hovering cell (4,2) returns (1,-1). `HooverCell` only changes on mouse moves, so
      // it keeps its last value between calls.
      return new Point(GridSelector.HooverCell.X - GridSelector.CenterCell.X, GridSelector.HooverCell.Y - GridSelector.CenterCell.Y);
    }

    void GridSelector_MouseClick(object sender, MouseEventArgs e)
    {
      // Any click on the grid ends the `ShowDialog` call inside `MyShow`.
      Close();
    }
  }


  public class TGridSelector : TableLayoutPanel
  {
    public Point CenterCell
    {
      get;
      set;
    }

    private Point _HooverCell = new Point(-1, -1);
    public Point HooverCell
    {
      get { return _HooverCell; }
      set
      {
        // Repaints only when the pointer crosses into another cell.
        if (value != _HooverCell)
        {
          _HooverCell = value;
          Invalidate();
        }
      }
    }


    public TGridSelector()
    {
      DoubleBuffered = true;
      CenterCell = new Point(-1, -1);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      HooverCell = GetHooverCell();
    }


    /// <summary>
    /// The centre is painted after the hover colour, so it stays blue even while hovered.
    /// </summary>
    protected override void OnCellPaint(TableLayoutCellPaintEventArgs e)
    {
      base.OnCellPaint(e);
      Point HC = GetHooverCell();
      if ((e.Column == HC.X) && (e.Row == HC.Y))
        e.Graphics.FillRectangle(new SolidBrush(Color.LimeGreen), e.CellBounds);
      if (e.Column == CenterCell.X)
        if (e.Row == CenterCell.Y)
          e.Graphics.FillRectangle(new SolidBrush(Color.Blue), e.CellBounds);
    }

    /// <summary>
    /// Assumes equally sized cells. Example: with a `Width` of 140 and 7 columns each cell is 20 px
    /// wide, so x = 45 gives column 2; results outside the column or row count become -1.
    /// </summary>
    private Point GetHooverCell()
    {
      Point Pt = this.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
      int X = Pt.X / (Width / ColumnCount);
      if ((X < 0) || (X >= ColumnCount))
        X = -1;
      int Y = Pt.Y / (Height / RowCount);
      if ((Y < 0) || (Y >= RowCount))
        Y = -1;
      return new Point(X, Y);
    }
  }
}
