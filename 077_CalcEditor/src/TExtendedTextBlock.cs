/*
 * Draws one string in 14-point black Courier New from the element's top-left corner. Setting Text
 * stores the string and invalidates the visual, so OnRender draws it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CalcEditor
{
  public class TExtendedTextBlock : FrameworkElement
  {
    public static readonly DependencyProperty TextDP = DependencyProperty.Register("Text",
                                                       typeof(String),
                                                       typeof(TExtendedTextBlock));
    public String Text
    {
      get
      {
        return _Text;
      }
      set
      {
        _Text = value;
        // Without this request, the old text stays on screen until something else causes a redraw.
        InvalidateVisual();
      }
    }

    /// <summary>
    /// Starts empty, so a render before Text is ever set formats an empty string.
    /// </summary>
    private String _Text = "";

    protected override void OnRender(DrawingContext DC)
    {
      base.OnRender(DC);

      var FT = new Typeface(new FontFamily("Courier New"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

      var FormattedText = new FormattedText(Text,
                                            System.Globalization.CultureInfo.CurrentCulture,
                                            FlowDirection.LeftToRight,
                                            FT,
                                            14,
                                            Brushes.Black);

      DC.DrawText(FormattedText, new Point(0, 0));
    }
  }
}
