/*
 * Checks that a stirrup branch outline runs along its own bounding box. CreateBBox takes the
 * axis-aligned bounds of the point polyline from a path geometry. CheckBranchShape then requires
 * each consecutive segment to have both end points within a tolerance of one of the box's four
 * edge lines. That tolerance is one tenth of the box diagonal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Stirrups
{
    public class XEP_BranchShapeChecker
    {
        public Rect CreateBBox(List<Point> branchShape)
        {
            var pc = new PointCollection();

            foreach (var p in branchShape)
            {
                pc.Add(p);
            }

            var pg = XEP_GeometryOperations.CreatePathGeometry(pc, FillRule.Nonzero);
            return pg.Bounds;
        }

        public bool CheckBranchShape(List<Point> branchShape, Rect bbox)
        {
            double tolerance = CalcDistanceTolerance(bbox);
            return CheckAllLines(branchShape, bbox, tolerance);
        }

        bool CheckAllLines(List<Point> branchShape, Rect bbox, double tolerance)
        {
            // Only consecutive pairs are tested, so with fewer than two points the loop does not
            // run and the shape passes. No closing segment from the last point back to the first
            // is checked.
            for (int i = 0; i < branchShape.Count() - 1; i++)
            {
                if (CheckShapeLine(branchShape[i], branchShape[i + 1], bbox, tolerance) == false)
                    return false;
            }
            return true;
        }
        bool CheckShapeLine(Point startPoint, Point endPoint, Rect branchBounds, double tolerance)
        {
            bool lineValid = CheckLineForEdge(startPoint, endPoint, branchBounds.BottomLeft, branchBounds.BottomRight, tolerance)
                          || CheckLineForEdge(startPoint, endPoint, branchBounds.BottomRight, branchBounds.TopRight, tolerance)
                          || CheckLineForEdge(startPoint, endPoint, branchBounds.TopRight, branchBounds.TopLeft, tolerance)
                          || CheckLineForEdge(startPoint, endPoint, branchBounds.TopLeft, branchBounds.BottomLeft, tolerance);

            return lineValid;
        }

        /// <summary>
        /// Both end points must be near the same edge. Absolute values are compared, so the sign of
        /// the returned distance does not matter.
        /// </summary>
        bool CheckLineForEdge(Point startLine, Point endLine, Point startEdge, Point endEdge, double tolerance)
        {
            var edge = XEP_GeometryFactory.CreateLine2D(startEdge, endEdge);
            double distanceStart = edge.LinePointDistance(startLine);
            double distanceEnd = edge.LinePointDistance(endLine);

            if (System.Math.Abs(distanceStart) > tolerance || System.Math.Abs(distanceEnd) > tolerance)
                return false;

            return true;
        }

        double CalcDistanceTolerance(Rect bbox)
        {
            // For example, a 30 by 40 box has a diagonal of 50, which gives a tolerance of 5.
            return (bbox.BottomLeft - bbox.TopRight).Length / 10;
        }
    }
}
