/*
 * Provides a label control that measures and paints its Text through the CF helpers at one of nine
 * alignment points. It caches its preferred size in _PrefferedSize. Setting AutoHeight, AutoWidth,
 * Text or Font clears the cache, so the next GetPreferredSize call measures again. Only the Text
 * setter also invalidates, which repaints the label at once.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Equations4;

#endregion


namespace ControlsLibrary
{
  public class TExtendedLabel : UserControl
  {
    #region Private and properties

    private bool _AutoHeight = true;
    private bool _AutoWidth = true;
    /// <summary>
    /// Null means the size must be measured again; this value is returned as it is, whatever size
    /// is proposed.
    /// </summary>
    private Size? _PrefferedSize;

    [Browsable(true)]
    [Category("Appearance")]
    public bool AutoHeight { get { return _AutoHeight; } set { _AutoHeight = value; _PrefferedSize = null; } }

    [Browsable(true)]
    [Category("Appearance")]
    public bool AutoWidth { get { return _AutoWidth; } set { _AutoWidth = value; _PrefferedSize = null; } }
    
    [Browsable(true)]
    [Category("Appearance")]
    public ContentAlignment Alignment { get; set; }

    [Browsable(true)]
    [Description("Text")]
    public new string Text
    {
      get { return base.Text; }
      set { base.Text = value; _PrefferedSize = null; Invalidate(); }
    }

    public override Font Font
    {
      get { return base.Font; }
      set { base.Font = value; _PrefferedSize = null; }
    }

    #endregion

    #region Constructor
    public TExtendedLabel()
    {
      Text = "";
      Alignment = ContentAlignment.MiddleLeft;
    }
    #endregion

    #region Overrides

    /// <summary>
    /// Y is the vertical point given to CF.DrawText. Top alignments place it TextSize.Up below the
    /// top edge, bottom alignments TextSize.Down above the bottom, and middle ones at Height / 2,
    /// which is integer division (Height 25 gives 12). Horizontally, left and right respect
    /// Padding, and centre ignores it: Width 100 and text width 40 give X = 30.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      VCSize TextSize = CF.GetTextSize(Font, Text);
      float X = 0, Y = 0;
      switch (Alignment)
      {
        case ContentAlignment.TopLeft: X = Padding.Left; Y = TextSize.Up; break;
        case ContentAlignment.TopCenter: X = (Width - TextSize.Width) / 2; Y = TextSize.Up; break;
        case ContentAlignment.TopRight: X = Width - TextSize.Width - Padding.Right; Y = TextSize.Up; break;

        case ContentAlignment.MiddleLeft: X = Padding.Left; Y = Height / 2; break;
        case ContentAlignment.MiddleCenter: X = (Width - TextSize.Width) / 2; Y = Height / 2; break;
        case ContentAlignment.MiddleRight: X = Width - TextSize.Width - Padding.Right; Y = Height / 2; break;

        case ContentAlignment.BottomLeft: X = Padding.Left; Y = Height - TextSize.Down; break;
        case ContentAlignment.BottomCenter: X = (Width - TextSize.Width) / 2; Y = Height - TextSize.Down; break;
        case ContentAlignment.BottomRight: X = Width - TextSize.Width - Padding.Right; Y = Height - TextSize.Down; break;
      }
      CF.DrawText(e.Graphics, Font, Text, X, Y, new SolidBrush(ForeColor));
    }

    public override Size GetPreferredSize(Size proposedSize)
    {
      if (_PrefferedSize.HasValue)
        return _PrefferedSize.Value;

      VCSize TextSize = CF.GetTextSize(Font, Text);

      Padding Padding = this.Padding;

      // The text width is truncated, then 1 pixel is added. With padding 3 and a width of 50.6
      // this gives 3 + 50 + 3 + 1 = 57. When AutoWidth is off, the current Width is kept; when
      // AutoHeight is off, the height is 0, so MinimumSize.Height decides it.
      int W = AutoWidth ? Padding.Left + (int)TextSize.Width + Padding.Right + 1 : Width;
      int H = AutoHeight ? Padding.Top + (int)(TextSize.Up + TextSize.Down) + Padding.Bottom + 1 : 0;

      _PrefferedSize = new Size(Math.Max(MinimumSize.Width, W), Math.Max(MinimumSize.Height, H));
      return _PrefferedSize.Value;
    }
    #endregion
  }
}
