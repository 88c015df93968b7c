/*
 * Models a closed circle defined by stored points, with a full 2π center angle and an end that
 * coincides with its start. Sub-range extraction returns a whole new circle only when the
 * requested range spans the full parameter interval. Point membership combines a plane test with a
 * radius test.
 */
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using MathNet.Spatial.Euclidean;

namespace Infrastructure.Geometry.Curves
{
    public class Circle3Points : CircularBase
    {
        public Circle3Points(IEnumerable<Point> points) : base(points)
        {
            CenterAngle = 2 * System.Math.PI;
        }

        public override Point End => Begin;

        protected override Curve DetermineRelativePart(double from, double to)
        {
            CheckRelativeParameters(from, to);

            // Either order of from and to is accepted; sorting them lets the full-range test
            // ignore direction, so (1, 0) also yields a full circle.
            var isPositiveDirection = to > from;
            var high = isPositiveDirection ? to : from;
            var low = isPositiveDirection ? from : to;

            if (System.Math.Abs(low) < 1e-05 &&
                System.Math.Abs(high - 1) < 1e-05)
            {
                return new Circle3Points(Points);
            }

            return base.DetermineRelativePart(@from, to);
        }

        /// <summary>
        /// A point counts as on the circle only if it lies within Precision of the plane through
        /// the first, second and last stored points and its distance to Center differs from Radius
        /// by less than Precision.
        /// </summary>
        public override bool IsPointOn(Point point)
        {
            var nonMutablePoints = Points.ToList();
            var first = nonMutablePoints.First();
            var second = nonMutablePoints[1];
            var third = nonMutablePoints.Last();

            var potentialCenter = new Line(point, Center);
            var plane = Plane.FromPoints(
                (Point3D) first.GetUnderlyingObject(),
                (Point3D) second.GetUnderlyingObject(),
                (Point3D) third.GetUnderlyingObject());

            //our points are not necessarily in clockwise direction, so the signed distance is taken by its size
            if (System.Math.Abs(plane.SignedDistanceTo((Point3D) point.GetUnderlyingObject())) < Precision)
            {
                var potentialRadius = potentialCenter.Length();

                return System.Math.Abs(potentialRadius - Radius) < Precision;
            }

            return false;
        }
    }
}
