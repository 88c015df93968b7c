using System;
using System.Collections.Generic;
using System.Linq;

using GarveNor.CodeContracts;

namespace DataModelConversion.ConversionUtils.Geometry
{
    /// <summary>
    /// The validator if the points are clock wise. Caution its two dimensional suited.
    /// </summary>
    public sealed class PolygonClockWiseValidator
    {
        /// <summary>
        /// The precision.
        /// </summary>
        private readonly double precision = 1E-6;

        /// <summary>
        /// Checks the orientation of the contour.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>
        /// calculate if points are clockwise
        /// </returns>
        public bool IsClockWise(IList<KeyValuePair<double, double>> points)
        {
            Guard.IsNotNull(points, nameof(points));
            // Fewer than three points cannot enclose an area, so the guard rejects them before any
            // orientation is computed.
            Guard.HasAtLeastNElements(points, 3, nameof(points), "Minimal valid input are 3 points");
            var sum = CalculateContour(points);

            // Unclosed polygons fixing
            sum = FixedUnClosedPolygons(points, sum);

            // A zero sum, as for collinear or degenerate points, is reported as not clockwise.
            return sum > 0.0;
        }

        /// <summary>
        /// Codes the contour.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>
        /// calculate contour
        /// </returns>
        private static double CalculateContour(IList<KeyValuePair<double, double>> points)
        {
            double sum = 0.0;

            for (var i = 1; i < points.Count; i++)
            {
                var j = i - 1;

                // Shoelace sum of (x2 − x1)(y2 + y1) per edge, with Key as x and Value as y. For
                // (0,0),(0,1),(1,1),(1,0) the edges give 0 + 2 + 0 and the closing edge adds 0, so
                // the sum is 2 and the result is clockwise.
                sum += (points[i].Key - points[j].Key) * (points[i].Value + points[j].Value);
            }

            return sum;
        }

        /// <summary>
        /// For valid calculation, first and last point should be the same
        /// If is not, the closing segment is added
        /// </summary>
        /// <param name="points">Points in polygon</param>
        /// <param name="sum">non-calculated contour</param>
        /// <returns>corrected contour value</returns>
        private double FixedUnClosedPolygons(IList<KeyValuePair<double, double>> points, double sum)
        {
            var first = points.First();
            var last = points.Last();

            // The closing edge is added only when the end points differ by more than the precision
            // on either axis, so an already closed polygon is not counted twice.
            if (Math.Abs(first.Key - last.Key) > precision || Math.Abs(first.Value - last.Value) > precision)
            {
                sum += (first.Key - last.Key) * (first.Value + last.Value);
            }

            return sum;
        }
    }
}
