/*
 * Classifies a section outline as rectangle, T, L or circle. Each test works on a normalised copy
 * of the points, with repeated and collinear points removed, turned counterclockwise and started
 * at the leftmost, lowest point. Tests run in the order rectangle, T, L, circle, and the first
 * match wins. T and L are told apart and oriented by which corners of the bounding box have no
 * outline point, and their inner rectangles come from the coordinates lying strictly inside that
 * box. Tolerances grow with the size of the box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using PrideLor.Exceptions;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Interfaces.ShapeManipulation;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;

namespace XEP_GeometryUtils.Implementation.ShapeRecognition
{
    public class XEP_GeomShape : IXEP_GeomShape
    {
        public XEP_GeomShape(XEP_eGeomShapeType type, XEP_eShapeOrientation orientation, IXEP_Polygon2D reorderedPolygon)
        {
            Type = type;
            Orientation = orientation;
            ReorderedPolygon = reorderedPolygon;
        }

        public XEP_eGeomShapeType Type { get; }

        public XEP_eShapeOrientation Orientation { get; }

        /// <summary>
        /// The normalised outline, closed by repeating its first point.
        /// </summary>
        public IXEP_Polygon2D ReorderedPolygon { get; }
    }

    /// <summary>
    /// Recognises axis-parallel rectangles, T and L outlines by the corners that their bounding
    /// box misses, and circles by points at one distance from their centre.
    /// </summary>
    public class XEP_GeomShapeRecognizer : IXEP_GeomShapeRecognizer, IXEP_ShapeOrientationRecognizer, IXEP_InnerRectTManip, IXEP_InnerRectLManip
    {
        /// <summary>
        /// Relative to the size of the bounding box.
        /// </summary>
        private const double c_tolerance = 1e-6;
        /// <summary>
        /// Each point may differ from the mean radius by 1 %: radius 100 accepts distances from 99
        /// to 101.
        /// </summary>
        private const double c_circleTolerance = 0.01;
        /// <summary>
        /// Fewer points are never a circle; eight orthogonal points are tried as a T first.
        /// </summary>
        private const int c_minCirclePoints = 8;

        public IXEP_GeomShape RecognizeFromPolygon(IXEP_Polygon2D polygon)
        {
            List<Point> outline = Normalize(polygon.Points);
            XEP_eShapeOrientation orientation;
            // Four points with only axis-parallel edges make a rectangle; a tilted square fails
            // every test and falls through.
            if (outline.Count == 4 && IsOrthogonal(outline))
            {
                return Result(XEP_eGeomShapeType.eRectangle, XEP_eShapeOrientation.eNone, outline);
            }
            if ((orientation = OrientationT(outline)) != XEP_eShapeOrientation.eUndefined)
            {
                return Result(XEP_eGeomShapeType.eTShape, orientation, outline);
            }
            if ((orientation = OrientationL(outline)) != XEP_eShapeOrientation.eUndefined)
            {
                return Result(XEP_eGeomShapeType.eLShape, orientation, outline);
            }
            if (IsCircle(outline))
            {
                return Result(XEP_eGeomShapeType.eCircle, XEP_eShapeOrientation.eNone, outline);
            }
            XEP_Exceptions.CheckBool<ArgumentException>("The outline is no rectangle, circle, T or L.");
            return null;
        }

        public XEP_eShapeOrientation RecognizeTShapeOrientation(IXEP_Polygon2D polygon)
        {
            return OrientationT(Normalize(polygon.Points));
        }

        public XEP_eShapeOrientation RecognizeLShapeOrientation(IXEP_Polygon2D polygon)
        {
            return OrientationL(Normalize(polygon.Points));
        }

        /// <summary>
        /// The web runs across the flange between the inner corners of the notches.
        /// </summary>
        Rect IXEP_InnerRectTManip.GetInnerRectangle(IXEP_Polygon2D polygon, XEP_eShapeOrientation orientation)
        {
            // Raw points, not normalised: duplicates do no harm because InnerValues merges values
            // within tolerance.
            Rect bounds = Bounds(polygon.Points);
            // eTop and eBottom have a vertical web, so its sides are inner X values; eLeft and
            // eRight use inner Y values.
            bool isVerticalWeb = orientation == XEP_eShapeOrientation.eTop || orientation == XEP_eShapeOrientation.eBottom;
            List<double> inner = InnerValues(polygon.Points, bounds, isVerticalWeb);
            XEP_Exceptions.CheckBool<ArgumentException>("The outline is no T.", inner.Count != 2);
            // Example: flange 0..300 in X with web sides at X 100 and 200 gives a rectangle from X
            // 100, 100 wide, spanning the full height.
            return isVerticalWeb ? new Rect(inner[0], bounds.Y, inner[1] - inner[0], bounds.Height)
                                 : new Rect(bounds.X, inner[0], bounds.Width, inner[1] - inner[0]);
        }

        Rect IXEP_InnerRectLManip.GetInnerRectangle(IXEP_Polygon2D polygon, XEP_eShapeOrientation orientation)
        {
            Rect bounds = Bounds(polygon.Points);
            // An L has one inner X, the side of its web; bounds 0..200 in X with inner X 50 and a
            // left orientation give a rectangle 50 wide from X 0.
            List<double> inner = InnerValues(polygon.Points, bounds, true);
            XEP_Exceptions.CheckBool<ArgumentException>("The outline is no L.", inner.Count != 1);
            bool isLeft = orientation == XEP_eShapeOrientation.eBotLeft || orientation == XEP_eShapeOrientation.eTopLeft;
            return isLeft ? new Rect(bounds.X, bounds.Y, inner[0] - bounds.X, bounds.Height)
                          : new Rect(inner[0], bounds.Y, bounds.Right - inner[0], bounds.Height);
        }

        private static IXEP_GeomShape Result(XEP_eGeomShapeType type, XEP_eShapeOrientation orientation, List<Point> outline)
        {
            var polygon = XEP_GeometryFactory.CreatePolygon2D();
            // The repeated first point closes the outline, so CreateFrom adds no extra closing
            // edge.
            polygon.CreateFrom(new PointCollection(outline.Concat(new[] { outline[0] })));
            return new XEP_GeomShape(type, orientation, polygon);
        }

        /// <summary>
        /// A T misses two corners of its bounding box on one side.
        /// </summary>
        private static XEP_eShapeOrientation OrientationT(List<Point> outline)
        {
            // Eight points with only axis-parallel edges are needed before the corners are
            // checked.
            if (outline.Count != 8 || !IsOrthogonal(outline))
            {
                return XEP_eShapeOrientation.eUndefined;
            }
            bool[] missing = MissingCorners(outline);
            // Both bottom corners (Y up) missing means the notches lie below and the flange on
            // top: eTop. The next lines follow the same pattern for the other sides.
            if (missing.SequenceEqual(new[] { true, true, false, false })) return XEP_eShapeOrientation.eTop;
            if (missing.SequenceEqual(new[] { false, false, true, true })) return XEP_eShapeOrientation.eBottom;
            if (missing.SequenceEqual(new[] { false, true, true, false })) return XEP_eShapeOrientation.eLeft;
            if (missing.SequenceEqual(new[] { true, false, false, true })) return XEP_eShapeOrientation.eRight;
            return XEP_eShapeOrientation.eUndefined;
        }

        /// <summary>
        /// An L misses one corner of its bounding box; its web ends beside that corner.
        /// </summary>
        private static XEP_eShapeOrientation OrientationL(List<Point> outline)
        {
            if (outline.Count != 6 || !IsOrthogonal(outline))
            {
                return XEP_eShapeOrientation.eUndefined;
            }
            bool[] missing = MissingCorners(outline);
            // An orthogonal hexagon with no missing corner or with several is not taken as an L.
            if (missing.Count(item => item) != 1)
            {
                return XEP_eShapeOrientation.eUndefined;
            }
            // Indexed by the missing corner in MissingCorners order: missing bottom-left gives
            // eBotRight, missing top-right gives eTopLeft.
            var byMissing = new[] { XEP_eShapeOrientation.eBotRight, XEP_eShapeOrientation.eBotLeft,
                                    XEP_eShapeOrientation.eTopLeft, XEP_eShapeOrientation.eTopRight };
            return byMissing[Array.IndexOf(missing, true)];
        }

        /// <summary>
        /// Bottom-left, bottom-right, top-right, top-left.
        /// </summary>
        private static bool[] MissingCorners(List<Point> outline)
        {
            Rect bounds = Bounds(outline);
            double tolerance = Tolerance(bounds);
            // A corner counts as missing when no outline point lies within tolerance of it, after
            // MirrorY turns Rect's corner into the Y-up one.
            return new[] { bounds.BottomLeft, bounds.BottomRight, bounds.TopRight, bounds.TopLeft }
                .Select(corner => !outline.Any(point => point.IsEqual(MirrorY(corner, bounds), tolerance))).ToArray();
        }

        /// <summary>
        /// Rect's Bottom is its largest Y, which is the top here.
        /// </summary>
        private static Point MirrorY(Point corner, Rect bounds)
        {
            // Example: bounds with Y from 0 to 10; BottomLeft has Y 10 and maps to Y 0, the lowest
            // point with Y up.
            return new Point(corner.X, bounds.Top + bounds.Bottom - corner.Y);
        }

        private static bool IsOrthogonal(List<Point> outline)
        {
            double tolerance = Tolerance(Bounds(outline));
            for (int i = 0; i < outline.Count; i++)
            {
                // The modulo includes the closing edge; an edge passes when at most one of its
                // components exceeds the tolerance.
                Vector edge = outline[(i + 1) % outline.Count] - outline[i];
                if (Math.Abs(edge.X) > tolerance && Math.Abs(edge.Y) > tolerance)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsCircle(List<Point> outline)
        {
            if (outline.Count < c_minCirclePoints)
            {
                return false;
            }
            // The centre is the mean of the points and the radius is the mean distance to it.
            var center = new Point(outline.Average(p => p.X), outline.Average(p => p.Y));
            double radius = outline.Average(p => (p - center).Length);
            return outline.All(p => Math.Abs((p - center).Length - radius) <= c_circleTolerance * radius);
        }

        private static List<double> InnerValues(PointCollection points, Rect bounds, bool alongX)
        {
            double tolerance = Tolerance(bounds);
            double min = alongX ? bounds.Left : bounds.Top;
            double max = alongX ? bounds.Right : bounds.Bottom;
            var inner = new List<double>();
            foreach (double value in points.Select(p => alongX ? p.X : p.Y).OrderBy(v => v))
            {
                // Keeps values inside the bounds by more than the tolerance, once each, in
                // ascending order: a T with its web at X 100 and 200 gives [100, 200].
                if (value > min + tolerance && value < max - tolerance && !inner.Any(v => Math.Abs(v - value) <= tolerance))
                {
                    inner.Add(value);
                }
            }
            return inner;
        }

        /// <summary>
        /// Drops repeated and collinear points and orders the rest counterclockwise from the
        /// lowest of the leftmost points.
        /// </summary>
        private static List<Point> Normalize(IEnumerable<Point> points)
        {
            var outline = new List<Point>(points);
            double tolerance = Tolerance(Bounds(outline));
            bool changed = true;
            // Passes repeat until one removes nothing, since a removal can make a neighbour
            // redundant; they stop at two points.
            while (changed && outline.Count > 2)
            {
                changed = false;
                for (int i = 0; i < outline.Count && outline.Count > 2; i++)
                {
                    Point previous = outline[(i + outline.Count - 1) % outline.Count];
                    Point next = outline[(i + 1) % outline.Count];
                    Vector toNext = next - outline[i];
                    bool isRepeated = outline[i].IsEqual(next, tolerance);
                    // Distance of the previous point from the line through this point and the
                    // next; a repeated previous point or a spike that doubles back also lies on
                    // that line and is dropped.
                    bool isCollinear = toNext.Length > 0 && Math.Abs(Vector.CrossProduct(outline[i] - previous, toNext)) / toNext.Length <= tolerance;
                    if (isRepeated || isCollinear)
                    {
                        outline.RemoveAt(i);
                        changed = true;
                        // Steps back so the point moved into slot i is checked too.
                        i--;
                    }
                }
            }
            // The shoelace area is negative for clockwise order with Y up. Example:
            // (0,0),(0,1),(1,1),(1,0),(0,0) loses one copy of (0,0), has area -1 and is reversed
            // to (0,0),(1,0),(1,1),(0,1).
            if (SignedArea(outline) < 0)
            {
                outline.Reverse();
            }
            // Starts at the smallest X, then the smallest Y; for an empty outline IndexOf gives -1
            // and the list comes back unchanged.
            int start = outline.IndexOf(outline.OrderBy(p => p.X).ThenBy(p => p.Y).FirstOrDefault());
            return outline.Skip(start).Concat(outline.Take(start)).ToList();
        }

        private static double SignedArea(List<Point> outline)
        {
            double area = 0;
            for (int i = 0; i < outline.Count; i++)
            {
                Point a = outline[i], b = outline[(i + 1) % outline.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            return area / 2;
        }

        private static Rect Bounds(IEnumerable<Point> points)
        {
            var list = points.ToList();
            // Rect.Empty for no points, which Tolerance maps to the bare 1e-6.
            return list.Count == 0 ? Rect.Empty
                : new Rect(new Point(list.Min(p => p.X), list.Min(p => p.Y)), new Point(list.Max(p => p.X), list.Max(p => p.Y)));
        }

        private static double Tolerance(Rect bounds)
        {
            // Absolute below size 1, relative above: bounds 0.3 × 0.5 give 1e-6, bounds 200 × 100
            // give 2e-4.
            return bounds.IsEmpty ? c_tolerance : c_tolerance * Math.Max(1.0, Math.Max(bounds.Width, bounds.Height));
        }
    }
}
