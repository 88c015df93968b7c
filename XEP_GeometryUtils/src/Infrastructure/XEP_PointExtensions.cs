using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Clipper2Lib;
using XEP_GeometryUtils.Interfaces;

namespace XEP_GeometryUtils.Infrastructure
{
    /// <summary>
    /// Comparison, copying and offsetting of section points.
    /// </summary>
    public static class XEP_PointExtensions
    {
        public const double c_precision = 1e-9;

        public static bool IsEqual(this Point first, Point second, double precision)
        {
            return Math.Abs(first.X - second.X) <= precision && Math.Abs(first.Y - second.Y) <= precision;
        }

        public static Point Clone(this Point point)
        {
            return new Point(point.X, point.Y);
        }

        public static IXEP_Polygon2D ToPolygon2D(this Rect rect)
        {
            var polygon = XEP_GeometryFactory.CreatePolygon2D();
            polygon.CreateFrom(new PointCollection { rect.BottomLeft, rect.BottomRight, rect.TopRight, rect.TopLeft });
            return polygon;
        }

        /// <summary>
        /// Repeats the first point at the end unless the outline ends there already.
        /// </summary>
        public static PointCollection CloseShape(this PointCollection points)
        {
            if (points.Count > 0 && !points.First().IsEqual(points.Last(), c_precision))
            {
                points.Add(points.First());
            }
            return points;
        }

        public static PointCollection ToPointCollection(this IEnumerable<Point> points)
        {
            return new PointCollection(points);
        }

        /// <summary>
        /// Centroid of the area of the closed outline; an outline without area gives the mean of
        /// its points.
        /// </summary>
        public static Point CalcPolygonCentroid(this PointCollection points)
        {
            double area = 0, x = 0, y = 0;
            for (int i = 0; i < points.Count; i++)
            {
                Point a = points[i], b = points[(i + 1) % points.Count];
                double cross = a.X * b.Y - b.X * a.Y;
                area += cross;
                x += (a.X + b.X) * cross;
                y += (a.Y + b.Y) * cross;
            }
            if (Math.Abs(area) < c_precision)
            {
                return new Point(points.Average(p => p.X), points.Average(p => p.Y));
            }
            return new Point(x / (3 * area), y / (3 * area));
        }

        /// <summary>
        /// The outline moved outwards by delta (inwards when negative) with sharp corners. The
        /// points are rounded to 1/scale while offsetting. An outline whose last point is its
        /// first stays closed that way; an open polyline gives the band of half-width delta
        /// around it, or nothing for a delta below zero.
        /// </summary>
        public static PointCollection OffSet(this PointCollection points, double delta, double scale)
        {
            return Offset(points, delta, scale, JoinType.Miter, EndType.Butt);
        }

        /// <summary>
        /// As OffSet, with rounded corners and rounded ends of an open polyline.
        /// </summary>
        public static PointCollection OffSetRounded(this PointCollection points, double delta, double scale)
        {
            return Offset(points, delta, scale, JoinType.Round, EndType.Round);
        }

        private static PointCollection Offset(PointCollection points, double delta, double scale, JoinType joinType, EndType openEnd)
        {
            var result = new PointCollection();
            bool isClosed = points.Count > 2 && points.First().IsEqual(points.Last(), 1.0 / scale);
            if (points.Count == 0 || (!isClosed && delta < 0))
            {
                return result;
            }
            var path = new Path64(points.Take(isClosed ? points.Count - 1 : points.Count)
                .Select(p => new Point64(Math.Round(p.X * scale), Math.Round(p.Y * scale))));
            var offset = new ClipperOffset { ArcTolerance = 0.001 * scale };
            offset.AddPath(path, joinType, isClosed ? EndType.Polygon : openEnd);
            var solution = new Paths64();
            offset.Execute(delta * scale, solution);
            if (solution.Count == 0)
            {
                return result;
            }
            Path64 outline = solution.OrderByDescending(item => Math.Abs(Clipper.Area(item))).First();
            foreach (Point64 point in outline)
            {
                result.Add(new Point(point.X / scale, point.Y / scale));
            }
            if (isClosed)
            {
                result.Add(result.First());
            }
            return result;
        }
    }
}
