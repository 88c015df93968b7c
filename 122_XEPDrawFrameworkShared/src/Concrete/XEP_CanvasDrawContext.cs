/*
 * Relates canvas pixels to model bounds. Pixels4Meter divides the larger of the canvas width and
 * height by the bounds' GetMaxBound value through SafeRatio, and text height is scaled by that
 * result. Both sizes stay 0 until they are set.
 */
using System;

using PrideLor.Extensions;
using PrideLor.Math;
using XEP_DrawFramework.Shared.Abstract;

namespace XEP_DrawFramework.Shared.Concrete
{
  public class XEP_CanvasDrawContext : IXEP_CanvasDrawContext
  {
    public XEP_CanvasDrawContext()
    {
      ActualPixelWidth = 0.0;
      ActualPixelHeight = 0.0;
    }

    public double ActualPixelWidth { get; set; }
    public double ActualPixelHeight { get; set; }

    public double TextHeight4GeometryBounds(double textHeight, System.Windows.Rect bounds)
    {
      double pixel4Meter = Pixels4Meter(bounds);
      double textHeightPixel = XEP_MathUtils.SafeRatio(textHeight, pixel4Meter);

      return textHeightPixel;
    }

    public double Pixels4Meter(System.Windows.Rect bounds)
    {
      double meters = bounds.GetMaxBound();
      // On an 800 by 600 canvas the numerator is 800, and it stays 800 when the canvas is turned
      // to 600 by 800.
      double pixel = Math.Max(ActualPixelWidth,
                              ActualPixelHeight);
      double pixel4Meter = XEP_MathUtils.SafeRatio(pixel, meters);

      return pixel4Meter;
    }

  }
}
