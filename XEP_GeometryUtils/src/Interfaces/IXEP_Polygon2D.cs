using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace XEP_GeometryUtils.Interfaces
{
    /// <summary>
    /// A polygon or polyline of the section plane; its lines join consecutive points, and close an
    /// outline whose last point is not its first.
    /// </summary>
    public interface IXEP_Polygon2D : ICloneable
    {
        PointCollection Points { get; }

        IList<IXEP_Line2D> Lines { get; }

        /// <summary>
        /// Takes the points over and rebuilds the lines.
        /// </summary>
        void CreateFrom(PointCollection points);
    }

    /// <summary>
    /// A line segment of the section plane.
    /// </summary>
    public interface IXEP_Line2D
    {
        Point StartPoint { get; }

        Point EndPoint { get; }

        /// <summary>
        /// From the start point to the end point.
        /// </summary>
        Vector LineVector { get; }

        /// <summary>
        /// Signed distance of the point from the line through the segment: positive on the left
        /// of the line's direction.
        /// </summary>
        double LinePointDistance(Point point);
    }

    /// <summary>
    /// Writes a polygon as an element XEP_Polygon2D with one Point element (X, Y) for each point.
    /// </summary>
    public interface IXEP_Polygon2DSerializer
    {
        void ReadXmlElement(XElement element, IXEP_Polygon2D polygon);

        XElement CreateXmlElement(IXEP_Polygon2D polygon);
    }
}
