using System.Collections.Generic;
using System.Linq;

using GarveNor.CodeContracts;

using Infrastructure.Geometry.Enums;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// Curve defined by an ordered list of points. Positions on it are relative: 0 is Begin, 1 is End.
    /// </summary>
    public abstract class Curve
    {
        /// <summary>
        /// Tolerance in meters, the same as the one of Point equality.
        /// </summary>
        protected const double Precision = 0.00001;

        protected Curve(IEnumerable<Point> points)
        {
            Guard.IsNotNull(points, nameof(points));

            Points = points.ToList().AsReadOnly();
        }

        public IReadOnlyList<Point> Points { get; }

        public virtual Point Begin => Points.First();

        public virtual Point End => Points.Last();

        public abstract bool IsPointOn(Point point);

        public abstract int GetSegmentCount();

        public abstract Point GetPointOnPosition(double relativePosition);

        /// <summary>
        /// Relative positions of the polyline that approximates the curve, one per segment boundary. The inner ones are
        /// always returned, 0 and 1 only as the position control asks.
        /// </summary>
        public IEnumerable<double> GetPositionsByApproximation(PositionControl positionControl)
        {
            int segmentCount = GetSegmentCount();
            int first = positionControl.HasFlag(PositionControl.IncludeFirst) ? 0 : 1;
            int last = positionControl.HasFlag(PositionControl.IncludeLast) ? segmentCount : segmentCount - 1;

            return Enumerable.Range(first, last - first + 1).Select(index => (double)index / segmentCount);
        }

        /// <summary>
        /// The part of the curve between two relative positions; from greater than to runs against the curve.
        /// </summary>
        public Curve GetRelativePart(double from, double to) => DetermineRelativePart(from, to);

        protected abstract Curve DetermineRelativePart(double from, double to);

        protected void CheckRelativeParameters(double from, double to)
        {
            Guard.IsInRange(from, 0.0, 1.0, nameof(from));
            Guard.IsInRange(to, 0.0, 1.0, nameof(to));
        }
    }
}
