/*
 * Fixed scale factors, a bar pen thickness and a point-selection diameter, plus the origin (0, 0)
 * as a shared start point.
 */
using System.Windows;

namespace XEP_DrawFramework.Shared.Infrastructure
{
  public static class XEP_DrawingConstants
  {
    public const double c_signScale = 0.1;
    public const double c_signAxisScale = 0.1;
    public const double c_axisOversizeScale = 0.3;
    public const double c_barPenThickness = 1.0;
    public const double c_pointSelectionDiam = 0.02;
    public static readonly Point s_StartPoint = new System.Windows.Point(0, 0);
  }
}
