/*
 * Draws the clickable markers of a text editor's folding gutter. The base VisualMarker holds a
 * fixed rectangle, shows a hand cursor and draws nothing. Each of the three subclasses also keeps
 * a line index and draws itself inside that rectangle: a minus box, a plus box or a plain outline.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Equations4;

#endregion

namespace ControlsLibrary
{
  public class VisualMarker
  {
    /// <summary>
    /// Set once by the constructor, so a marker's position never changes; the subclasses draw only
    /// inside it.
    /// </summary>
    public readonly RectangleF rectangle;
    public VisualMarker(RectangleF rectangle) { this.rectangle = rectangle; }
    public virtual void Draw(Graphics gr, Pen pen) {}
    public virtual Cursor Cursor { get { return Cursors.Hand; } }
  }
  
  public class CollapseFoldingMarker : VisualMarker
  {
    public readonly int iLine;
    public CollapseFoldingMarker(int iLine, RectangleF rectangle)
      : base(rectangle) { this.iLine = iLine; }
    /// <summary>
    /// Draws a minus sign: a white box with a border and a horizontal line inset 2 px on each side
    /// at mid-height. For a 10×10 box at (0,0), the line runs from (2,5) to (8,5).
    /// </summary>
    public override void Draw(Graphics gr, Pen pen)
    {
      gr.FillRectangle(Brushes.White, rectangle);
      gr.DrawRectangle(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
      gr.DrawLine(pen, rectangle.Left + 2f, rectangle.Top + rectangle.Height / 2f, rectangle.Right - 2f, rectangle.Top + rectangle.Height / 2f);
    }
  }

  public class ExpandFoldingMarker : VisualMarker
  {
    public readonly int iLine;
    /// <summary>
    /// Takes an integer Rectangle, which converts implicitly to the RectangleF the base stores.
    /// </summary>
    public ExpandFoldingMarker(int iLine, Rectangle rectangle)
      : base(rectangle) { this.iLine = iLine; }
    public override void Draw(Graphics gr, Pen pen)
    {
      gr.FillRectangle(Brushes.White, rectangle);
      gr.DrawRectangle(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);

      // The plus sign is always drawn with Pens.Red; the supplied pen is used only for the border.
      gr.DrawLine(Pens.Red, rectangle.Left + 2f, rectangle.Top + rectangle.Height / 2f, rectangle.Right - 2f, rectangle.Top + rectangle.Height / 2f);
      gr.DrawLine(Pens.Red, rectangle.Left + rectangle.Width / 2f, rectangle.Top + 2f, rectangle.Left + rectangle.Width / 2f, rectangle.Bottom - 2f);
    }
  }

  public class FoldedAreaMarker : VisualMarker
  {
    public readonly int iLine;
    public FoldedAreaMarker(int iLine, RectangleF rectangle) 
      : base(rectangle) { this.iLine = iLine; }
    /// <summary>
    /// Only an outline with no fill, so whatever is already drawn inside the area stays visible.
    /// </summary>
    public override void Draw(Graphics gr, Pen pen)
    {
      gr.DrawRectangle(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
    }
  }
}
