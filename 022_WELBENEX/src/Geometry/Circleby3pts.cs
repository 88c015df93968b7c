/*
 * Describes a circle through three points, kept in the given order in the inherited point list and
 * tagged with the circle-by-three-points curve type.
 */
using System;

namespace WELBENEX.Geometry
{
    /// <summary>
	/// Circle specified by 3 points, type==Curve.CurveType.Circle_by_3pts
	/// </summary>
    [Serializable]
    public sealed class Circleby3pts : Curve
    {
        public Circleby3pts(Point _point1, Point _point2, Point _point3)
        {
            this.m_type = Curve.CurveType.Circle_by_3pts;

            m_points.Add(_point1);
            m_points.Add(_point2);
            m_points.Add(_point3);
        }

        public override void inflateBox(ref BoundingBoxXYZ _bbox)
        {
            throw new Exception("Not impl.");
        }
    }
}
