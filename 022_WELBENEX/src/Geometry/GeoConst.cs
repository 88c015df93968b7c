/*
 * Relative position bounds: 0.0 marks the start and 1.0 the end.
 */
namespace WELBENEX.Geometry {
  public class GeoConst {
    public const double RELATIV_START_POSITION = 0.0;
    public const double RELATIV_END_POSITION = 1.0;
  }
}
