/*
 * Holds a polygon as its point list plus the edges built from it, with a line type that measures
 * signed distance and a serializer that stores the points as XML. CreateFrom rebuilds the edges
 * each time points are set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using PrideLor.Exceptions;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;

namespace XEP_GeometryUtils.Implementation.Geometry
{
    public class XEP_Polygon2D : IXEP_Polygon2D
    {
        public XEP_Polygon2D()
        {
            CreateFrom(new PointCollection());
        }

        public PointCollection Points { get; private set; }

        public IList<IXEP_Line2D> Lines { get; private set; }

        public void CreateFrom(PointCollection points)
        {
            Points = points;
            Lines = new List<IXEP_Line2D>();
            // One edge per pair of consecutive points; fewer than two points give no edges.
            for (int i = 1; i < points.Count; i++)
            {
                Lines.Add(new XEP_Line2D(points[i - 1], points[i]));
            }
            // The closing edge is added only for more than two points whose ends differ: four
            // distinct points give four edges, and five points repeating the first at the end also
            // give four.
            if (points.Count > 2 && !points.First().IsEqual(points.Last(), XEP_PointExtensions.c_precision))
            {
                Lines.Add(new XEP_Line2D(points.Last(), points.First()));
            }
        }

        /// <summary>
        /// A copy with its own points.
        /// </summary>
        public object Clone()
        {
            var clone = new XEP_Polygon2D();
            // The clone gets its own PointCollection, so changing its points leaves this polygon's
            // unchanged.
            clone.CreateFrom(Points.Clone());
            return clone;
        }
    }

    public class XEP_Line2D : IXEP_Line2D
    {
        public XEP_Line2D(Point startPoint, Point endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point StartPoint { get; }

        public Point EndPoint { get; }

        public Vector LineVector => EndPoint - StartPoint;

        public double LinePointDistance(Point point)
        {
            Vector direction = LineVector;
            XEP_Exceptions.CheckBool<ArgumentException>("A line of zero length has no direction.", direction.Length == 0);
            // Cross product over length is the signed perpendicular distance, positive on the left
            // of the direction: line (0,0)–(1,0) and point (0,2) give 2.
            return Vector.CrossProduct(direction, point - StartPoint) / direction.Length;
        }
    }

    public class XEP_Polygon2DSerializer : IXEP_Polygon2DSerializer
    {
        public const string c_xmlElemName = "XEP_Polygon2D";
        private const string c_xmlElemPoint = "Point";
        private const string c_xmlAttX = "X";
        private const string c_xmlAttY = "Y";

        public void ReadXmlElement(XElement element, IXEP_Polygon2D polygon)
        {
            // Rejects a null element or one of another name; the null test comes first, so Name is
            // not read on null.
            XEP_Exceptions.CheckBool<ArgumentException>(c_xmlElemName, element == null || element.Name != c_xmlElemName);
            // Invariant culture matches CreateXmlElement; a missing X or Y attribute makes
            // double.Parse throw.
            var points = new PointCollection(element.Elements(c_xmlElemPoint).Select(item =>
                new Point(double.Parse((string)item.Attribute(c_xmlAttX), CultureInfo.InvariantCulture),
                          double.Parse((string)item.Attribute(c_xmlAttY), CultureInfo.InvariantCulture))));
            polygon.CreateFrom(points);
        }

        public XElement CreateXmlElement(IXEP_Polygon2D polygon)
        {
            // The round-trip format gives back each double exactly on reading; points are written
            // as stored, including a repeated closing point.
            return new XElement(c_xmlElemName, polygon.Points.Select(point => new XElement(c_xmlElemPoint,
                new XAttribute(c_xmlAttX, point.X.ToString("R", CultureInfo.InvariantCulture)),
                new XAttribute(c_xmlAttY, point.Y.ToString("R", CultureInfo.InvariantCulture)))));
        }
    }
}
