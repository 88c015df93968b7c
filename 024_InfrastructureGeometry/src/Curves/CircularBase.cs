using System;
using System.Collections.Generic;
using System.Linq;

using UnitsNet;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// Circular arc through three points: it begins at the first, passes the second and ends at the last. Positions run
    /// along the arc in proportion to the angle at the centre.
    /// </summary>
    public class CircularBase : Curve
    {
        public CircularBase(IEnumerable<Point> points) : base(points)
        {
            Point first = Points.First();
            Point second = Points[1];
            Point last = Points.Last();

            // Centre of the circle through the three points: with u = second - first, v = last - first and
            // w = u x v, it lies at first + (|u|² v - |v|² u) x w / (2 |w|²).
            Vector u = second - first;
            Vector v = last - first;
            Vector w = u * v;
            Center = first + ((u | u) * v - (v | v) * u) * w / (2 * (w | w));

            // The normal follows the order of the points, so the arc turns from first over second to last.
            Normal = !((second - first) * (last - second));
            CenterAngle = AngleFromBegin(last);
        }

        protected CircularBase(IEnumerable<Point> points, Point center, Vector normal) : base(points)
        {
            Center = center;
            Normal = !normal;
        }

        public Point Center { get; }

        /// <summary>
        /// Radius in meters.
        /// </summary>
        public double Radius => ~(Begin - Center);

        /// <summary>
        /// Angle at the centre in radians between Begin and End.
        /// </summary>
        public double CenterAngle { get; protected set; }

        /// <summary>
        /// Unit normal of the circle's plane; the arc turns counter-clockwise about it.
        /// </summary>
        protected Vector Normal { get; }

        public override int GetSegmentCount() => Math.Max(1, (int)Math.Ceiling(CenterAngle / (Math.PI / 8)));

        public override Point GetPointOnPosition(double relativePosition)
        {
            return Center + (Begin - Center).Rotate(Normal, Angle.FromRadians(relativePosition * CenterAngle));
        }

        public override bool IsPointOn(Point point)
        {
            Vector toPoint = point - Center;

            return Math.Abs(toPoint | Normal) < Precision
                   && Math.Abs(~toPoint - Radius) < Precision
                   && AngleFromBegin(point) <= CenterAngle + Precision / Radius;
        }

        protected override Curve DetermineRelativePart(double from, double to)
        {
            CheckRelativeParameters(from, to);

            return new CircularBase(new[] { GetPointOnPosition(from), GetPointOnPosition((from + to) / 2), GetPointOnPosition(to) });
        }

        /// <summary>
        /// Angle at the centre from Begin to the point, turning about the normal, in (0, 2PI].
        /// </summary>
        private double AngleFromBegin(Point point)
        {
            Vector toBegin = Begin - Center;
            Vector toPoint = point - Center;
            double angle = Math.Atan2((toBegin * toPoint) | Normal, toBegin | toPoint);

            return angle <= 0 ? angle + 2 * Math.PI : angle;
        }
    }
}
