/*
 * Stores a cubic Bezier curve as four ordered points in the inherited point list, tagged with the
 * Bezier curve type.
 */
using System;

namespace WELBENEX.Geometry
{
	/// <summary>
	/// Bezier curve, type==Curve.CurveType.Bezier
	/// </summary>
    [Serializable]
    public sealed class Bezier : Curve
    {
        public Bezier(Point _begin, Point _inner1, Point _inner2, Point _end)
        {
            this.m_type = Curve.CurveType.Bezier;

            // Insertion order fixes the roles: the first and last points are the endpoints, and
            // the middle two are control points.
            m_points.Add(_begin);
            m_points.Add(_inner1);
            m_points.Add(_inner2);
            m_points.Add(_end);
        }

        public override void inflateBox(ref BoundingBoxXYZ _bbox)
        {
            throw new Exception("Not impl.");
        }
    }
}
