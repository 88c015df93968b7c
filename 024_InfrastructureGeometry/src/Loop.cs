/*
 * Builds a closed boundary from curves and approximates it as an ordered list of points. The
 * constructor checks the curve set (one circle, or at least two curves with no circle among them),
 * requires enough distinct points, and then samples each curve into points. Normal and Area both
 * work from those sampled points, and the normal is computed once on first access and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.Geometry.Curves;
using Infrastructure.Geometry.Enums;

using GarveNor.CodeContracts;

using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class Loop
    {
        private readonly List<Point> points = new List<Point>();
        private readonly List<Curve> curves = new List<Curve>();

        /// <summary>
        /// Null until Normal is first read; points are only filled by the constructor, so the
        /// cached value stays valid.
        /// </summary>
        private Vector _norm = null;

        public Loop(params Curve[] curves)
        {
            Guard.IsNotNull(curves, nameof(curves));

            bool isCircleLoop = IsCircle(curves);
            CheckDistinctPoints(isCircleLoop, curves);

            ProcessCurves(curves);
        }

        private bool IsCircle(Curve[] curves)
        {
            if (curves.Length == 1)
            {
                return IsSingleCircularCurve(curves[0]);
            }

            Guard.HasAtLeastNElements(curves, 2, "curves");
            Guard.IsTrue<ArgumentException>(curves.Any(curve => curve is Circle3Points || curve is CircleCenterPoint) == false, 
                         "If more than 1 curve is provided, none can be CircleCP or Circle3P");

            return false;
        }

        /// <summary>
        /// A single circle makes a circle loop, a single Line with more than two points is accepted
        /// as a non-circle loop, and any other single curve throws.
        /// </summary>
        private bool IsSingleCircularCurve(Curve curve)
        {
            if (curve is Circle3Points || curve is CircleCenterPoint)
            {
                return true;
            }

            if (curve is Line && curve.Points.Count > 2)
            {
                return false;
            }

            throw new ArgumentException($"If only 1 curve is provided, it needs to be CircleCP, Circle3P or Spline");
        }

        private void CheckDistinctPoints(bool isCircleLoop, Curve[] curves)
        {
            // Distinct uses Point equality; a circle loop needs only 2 distinct points, any other
            // loop needs 3.
            Point[] distinctPoints = curves.SelectMany(curve => curve.Points).Distinct().ToArray();
            if (isCircleLoop)
            {
                Guard.HasAtLeastNElements(distinctPoints, 2, "distinctPoints", "A circular loop must contain at least 2 distinct points");
            }
            else
            {
                Guard.HasAtLeastNElements(distinctPoints, 3, "distinctPoints", "A loop must contain at least 3 distinct points");
            }
        }

        private void ProcessCurves(Curve[] curves)
        {
            foreach (Curve curve in curves)
            {
                this.curves.Add(curve);
                
                // Multi-segment curves are sampled at approximation positions that include the
                // first but not the last; a single-segment curve adds only its Begin, since its
                // End is the next curve's Begin.
                if (curve.GetSegmentCount() > 1)
                {
                    double[] positions = curve.GetPositionsByApproximation(PositionControl.IncludeFirst).ToArray(); // no need to include last one, as it is the first in the next curve
                    foreach (var position in positions)
                    {
                        points.Add(curve.GetPointOnPosition(position));
                    }
                }
                else
                {
                    points.Add(curve.Begin);
                }
            }
        }

        /// <summary>
        /// Ordered list of the loop curves.
        /// </summary>
        public IReadOnlyList<Curve> Curves => this.curves.AsReadOnly();

        /// <summary>
        /// Ordered list of the approximated polyline points.
        /// </summary>
        public IReadOnlyList<Point> Points => this.points.AsReadOnly();

        /// <summary>
        /// Checks if the current loop has the same orientation of the provided loop.
        /// </summary>
        /// <param name="otherLoop">Loop to check with</param>
        public bool HasSameOrientation(Loop otherLoop) => (this.Normal | otherLoop.Normal) > 0;

        /// <summary>
        /// Calculates the area vector that represents both the elevation plane and measure of the area of the loop.
        /// </summary>
        public Vector Normal
        {
            get
            {
                if (this._norm == null)
                {
                    CalculateNormal();
                }

                return this._norm;
            }
        }

        /// <summary>
        /// Calculates the normal direction of the counter clockwise closed figure created by points on the loop.
        /// </summary>
        private void CalculateNormal()
        {
            // Fans out from points[0], summing the products of the edges to each consecutive pair
            // and halving, which gives a vector whose length is the enclosed area for a planar
            // loop. Example with * as cross product: (0,0,0),(1,0,0),(1,1,0),(0,1,0) adds (0,0,1)
            // twice, so the normal is (0,0,1). With fewer than three points the sum stays zero.
            Vector result = new Vector(0.0, 0.0, 0.0);

            Point firstPoint = points[0];
            for (int i = 2; i < points.Count; i++)
            {
                Vector first = points[i - 1] - firstPoint;
                Vector second = points[i] - firstPoint;

                result += first * second;
            }

            this._norm = result / 2;
        }

        /// <summary>
        /// Calculates the area from the point cloud
        /// </summary>
        public Area Area()
        {
            Guard.IsNotNull(curves, nameof(curves));

            // Begin and End are compared with Point's tolerant equality.
            if (curves.First().Begin != curves.Last().End)
            {
                throw new InvalidOperationException("Area can only be calculated for a closed loop.");
            }

            Vector result = new Vector(UnitsNet.Length.Zero, UnitsNet.Length.Zero, UnitsNet.Length.Zero);

            // Sums the products of consecutive point position vectors, wrapping the last point
            // back to the first, and half the resulting length is the area. For the unit square
            // above the terms are 0, (0,0,1), (0,0,1) and 0, giving area 1.
            for (int i = 0; i < Points.Count; i++)
            {
                result = CalculateAreaResultVector(result, i);
            }

            return UnitsNet.Area.FromSquareMeters(result.Magnitude / 2);
        }

        private Vector CalculateAreaResultVector(Vector result, int index)
        {
            Vector first = (Vector)Points[index];
            Vector second = (Vector)Points[index + 1 >= Points.Count ? 0 : index + 1];

            Vector crossProduct = first * second;
            return new Vector(result.X + crossProduct.X, result.Y + crossProduct.Y, result.Z + crossProduct.Z);
        }
    }
}
