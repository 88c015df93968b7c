/*
 * Straight segment stored as exactly two points; it adds only its endpoints to a bounding box.
 */
using System;

using WELBENEX.Tools.DBC;

namespace WELBENEX.Geometry {
  [System.SerializableAttribute()]
  public sealed class Line : Curve {

    #region Constructor
    public Line(Point _begin, Point _end) {
      m_type = CurveType.Line;
      m_points.Add(_begin);
      m_points.Add(_end);
    }
    #endregion

    #region Function
    public override void inflateBox(ref BoundingBoxXYZ _bbox) {
      // Line
      double tmpReserve = _bbox.reserve;
      // Reserve is forced near zero while the endpoints are added, then restored so the caller's
      // setting survives.
      _bbox.reserve = 1.0e-8;

      _bbox.inflate(m_points[0]);
      _bbox.inflate(m_points[m_points.Count - 1]);

      _bbox.reserve = tmpReserve;
    }
    #endregion Function

  }//Line
}
