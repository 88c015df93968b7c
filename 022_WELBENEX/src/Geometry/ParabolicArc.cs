/*
 * Three-point parabolic arc storing begin, inner and end in that order, so the base class measures
 * its length as two chords.
 */
using System;

namespace WELBENEX.Geometry {
  [System.SerializableAttribute()]
  public sealed class ParabolicArc : Curve {
    #region Constructor

    public ParabolicArc(Point _begin, Point _inner, Point _end) {
      m_type = CurveType.Parabolic_arc;

      m_points.Add(_begin);
      m_points.Add(_inner);
      m_points.Add(_end);
    }
    #endregion

    #region Function
    public override void inflateBox(ref BoundingBoxXYZ _bbox) {
      throw new Exception("Not impl");
    }
    #endregion Function

  }//ParabolicArc
}
