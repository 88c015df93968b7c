/*
 * Returns a fresh object on each call: a WPF PathGeometry, or a section polygon or line segment.
 * The polygon and the line are handed back only through their interfaces, IXEP_Polygon2D and
 * IXEP_Line2D.
 */
using System.Windows;
using System.Windows.Media;
using XEP_GeometryUtils.Implementation.Geometry;
using XEP_GeometryUtils.Interfaces;

namespace XEP_GeometryUtils.Infrastructure
{
    /// <summary>
    /// Creates the empty geometry objects of the drawing and section model.
    /// </summary>
    public static class XEP_GeometryFactory
    {
        public static PathGeometry CreatePathGeometry()
        {
            return new PathGeometry();
        }

        public static IXEP_Polygon2D CreatePolygon2D()
        {
            return new XEP_Polygon2D();
        }

        public static IXEP_Line2D CreateLine2D(Point startPoint, Point endPoint)
        {
            return new XEP_Line2D(startPoint, endPoint);
        }
    }
}
