/*
 * Open chain of straight segments: the constructor takes the first two vertices and addPoint
 * appends each further one in order. Length comes from the base class sum of point-to-point
 * distances.
 */
using System;

namespace WELBENEX.Geometry {

  [System.SerializableAttribute()]
  public sealed class LineStrip : Curve {

    #region Constructor    

    public LineStrip(Point _begin, Point _next) {
      m_type = CurveType.Linestrip;
      m_points.Add(_begin);
      m_points.Add(_next);

    }
    #endregion

    #region Function
    /// <summary>
    /// Adds the point.
    /// </summary>
    /// <param name="_next">The next.</param>
    public void addPoint(Point _next) {
      m_points.Add(_next);
    }

    public override void inflateBox(ref BoundingBoxXYZ _bbox) {
      throw new Exception("Not impl.");
    }
    #endregion Function

  }
}
