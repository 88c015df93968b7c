using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace XEP_GeometryUtils.Infrastructure
{
    /// <summary>
    /// Turns point lists into WPF figures and geometries.
    /// </summary>
    public static class XEP_GeometryOperations
    {
        /// <summary>
        /// A filled, open figure through the points (filling closes it); an empty list gives an
        /// empty figure.
        /// </summary>
        public static PathFigure Create(this PointCollection points)
        {
            var figure = new PathFigure { IsFilled = true, IsClosed = false };
            if (points.Count > 0)
            {
                figure.StartPoint = points[0];
                figure.Segments.Add(new PolyLineSegment(points.Skip(1), true));
            }
            return figure;
        }

        public static PathGeometry CreatePathGeometry(PointCollection points, FillRule fillRule)
        {
            var geometry = XEP_GeometryFactory.CreatePathGeometry();
            geometry.Figures.Add(Create(points));
            geometry.FillRule = fillRule;
            return geometry;
        }

        public static Point Copy(this Point point)
        {
            return new Point(point.X, point.Y);
        }
    }
}
