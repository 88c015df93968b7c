using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// Straight line between two points, or a polyline through more. Each segment takes an equal share of the relative
    /// positions.
    /// </summary>
    public class Line : Curve
    {
        public Line(params Point[] points) : base(points)
        {
        }

        public double Length() => Enumerable.Range(0, GetSegmentCount()).Sum(index => ~(Points[index + 1] - Points[index]));

        public override int GetSegmentCount() => Points.Count - 1;

        public override Point GetPointOnPosition(double relativePosition)
        {
            int segment = GetSegmentIndex(relativePosition);
            double positionOnSegment = relativePosition * GetSegmentCount() - segment;

            return Points[segment] + (Points[segment + 1] - Points[segment]) * positionOnSegment;
        }

        /// <summary>
        /// True when the point lies on the infinite line through the ends of a segment.
        /// </summary>
        public override bool IsPointOn(Point point)
        {
            return Enumerable.Range(0, GetSegmentCount()).Any(index =>
            {
                Vector direction = !(Points[index + 1] - Points[index]);

                return ~((point - Points[index]) * direction) < Precision;
            });
        }

        /// <summary>
        /// Local system at the position: X runs along the segment, Y and Z follow from it as in CoordinateSystem, and
        /// the adjustment, when given, reorients them.
        /// </summary>
        public CoordinateSystem GetCoordinateSystemOnRelativePosition(double relativePosition, CoordinateSystemAdjustment adjustment = null)
        {
            int segment = GetSegmentIndex(relativePosition);
            Vector direction = (Points[segment + 1] - Points[segment]).UnitVector;
            var coordinateSystem = new CoordinateSystem(GetPointOnPosition(relativePosition), direction);

            return adjustment == null ? coordinateSystem : coordinateSystem.ChangeOrientation(direction, adjustment);
        }

        protected override Curve DetermineRelativePart(double from, double to)
        {
            CheckRelativeParameters(from, to);

            int segmentCount = GetSegmentCount();
            var points = new List<Point> { GetPointOnPosition(from) };
            IEnumerable<int> innerVertices = Enumerable.Range(1, segmentCount - 1)
                .Where(index => (double)index / segmentCount > Math.Min(from, to) && (double)index / segmentCount < Math.Max(from, to));
            points.AddRange((to > from ? innerVertices : innerVertices.Reverse()).Select(index => Points[index]));
            points.Add(GetPointOnPosition(to));

            return new Line(points.ToArray());
        }

        private int GetSegmentIndex(double relativePosition)
        {
            return Math.Min((int)Math.Floor(relativePosition * GetSegmentCount()), GetSegmentCount() - 1);
        }
    }
}
