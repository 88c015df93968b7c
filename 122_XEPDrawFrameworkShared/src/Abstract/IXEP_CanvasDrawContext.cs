/*
 * Contract that relates canvas pixel size to geometry bounds, and keeps the canvas size as
 * settable state.
 */
namespace XEP_DrawFramework.Shared.Abstract
{
  public interface IXEP_CanvasDrawContext
  {
    double Pixels4Meter(System.Windows.Rect bounds);
    double TextHeight4GeometryBounds(double textHeight, System.Windows.Rect bounds);

    double ActualPixelWidth { get; set; }
    double ActualPixelHeight { get; set; }

  }
}
