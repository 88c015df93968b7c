using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// Full circle given by its centre (first point) and a point on it (second point), where it begins and ends. A
    /// third point, when given, fixes the plane with the other two; without it the circle lies in a horizontal plane.
    /// </summary>
    public class CircleCenterPoint : CircularBase
    {
        public CircleCenterPoint(IEnumerable<Point> points) : this(points.ToList())
        {
        }

        private CircleCenterPoint(IReadOnlyList<Point> points)
            : base(points, points[0], points.Count > 2 ? (points[1] - points[0]) * (points[2] - points[0]) : new Vector(0, 0, 1))
        {
            CenterAngle = 2 * System.Math.PI;
        }

        public override Point Begin => Points[1];

        public override Point End => Begin;
    }
}
