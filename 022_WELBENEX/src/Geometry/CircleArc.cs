/*
 * Describes a circular arc by three points kept in the given order (begin, inner, end) in the
 * inherited point list, tagged with the circle-arc curve type.
 */
using System;

namespace WELBENEX.Geometry
{
    /// <summary>
	/// Three points from circular arc, type==Curve.CurveType.Circle_arc
	/// </summary>
    [Serializable]
    public sealed class CircleArc : Curve
    {
        public CircleArc(Point _begin, Point _inner, Point _end)
        {
            this.m_type = Curve.CurveType.Circle_arc;

            m_points.Add(_begin);
            m_points.Add(_inner);
            m_points.Add(_end);
        }

        public override void inflateBox(ref BoundingBoxXYZ _bbox)
        {
            throw new Exception("Not impl");
        }
    }
}
