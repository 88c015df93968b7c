/*
 * Spline kept as a growing point list. inflateBox samples the curve on a parameter from 0 to 1
 * between its two end points, and toParam produces each sample by blending the points linearly
 * when exactly two exist.
 */
using System;

using WELBENEX.Tools.DBC;

namespace WELBENEX.Geometry {
  [System.SerializableAttribute()]
  public sealed class Spline : Curve {

    #region Constructor

    public Spline(Point _begin, Point _next) {
      m_type = CurveType.Spline;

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
      Point pt = m_points[0];
      _bbox.inflate(pt);

      // Step is 1/(4n); with 2 points it is 0.125, which gives the 7 samples 0.125 to 0.875
      // between the explicit end points.
      double cutValue = 1.0 / (m_points.Count * 4);

      for (double i = cutValue; i < 1; i += cutValue) {
        _bbox.inflate(this.toParam(i));
      }

      pt = m_points[m_points.Count - 1];
      _bbox.inflate(pt);
    }
    /// <summary>
    /// To the param.
    /// </summary>
    /// <param name="_paramValue">The param value.</param>
    /// <returns></returns>
    private Point toParam(double _paramValue) {

      int count = m_points.Count;
      Point result = null;

      if (count == 0) {
        result = new Point();
      } else if (count == 1) {
        result = new Point(points[0]);

      } else if (count == 2) {
        // Linear blend: parameter 0.25 gives 75% of the first point plus 25% of the second.
        result = points[0] * (1 - _paramValue);
        result += m_points[1] * _paramValue;

      } else {
        throw new Exception("Not Impl.");
      }

      DBCCond.Ensure(result != null, "Invalid returned point object");
      return result;
    }// toParam
    #endregion Function

  }//Spline
}
