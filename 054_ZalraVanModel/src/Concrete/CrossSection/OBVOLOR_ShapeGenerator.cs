/*
 * Builds closed point rings for simple outlines: a rectangle as four corners plus its first corner
 * repeated, and a circle as evenly spaced points on its circumference, optionally closed by
 * repeating the first point. Both methods check their arguments first and throw ArgumentException
 * when a check fails.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using PrideLor.Exceptions;
using PrideLor.Math;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Infrastructure;

namespace ZalraVan.Model.Concrete.CrossSection
{
    class OBVOLOR_ShapeGenerator : IXEP_ShapeGenerator
    {
        public PointCollection CreateRectangle(Point center, double width, double height)
        {
            // A width or height at or below zero, within a 1e-6 tolerance, is rejected.
            XEP_Exceptions.CheckBool<ArgumentException>(ResTrans.Language.SHAPE_GEN_CREATE_RECT_WIDTH, XEP_MathUtils.IsLessOrEqual(width, 0.0, 1e-6));
            XEP_Exceptions.CheckBool<ArgumentException>(ResTrans.Language.SHAPE_GEN_CREATE_RECT_HEIGHT, XEP_MathUtils.IsLessOrEqual(height, 0.0, 1e-6));
            PointCollection collection = new PointCollection();
            double halfWidth = width / 2.0;
            double halfHeight = height / 2.0;
            
            // Example: center (0,0), width 0.3 and height 0.5 give (0.15,-0.25), (0.15,0.25),
            // (-0.15,0.25), (-0.15,-0.25), then (0.15,-0.25) again to close the ring.
            collection.Add(new Point(center.X + halfWidth, center.Y - halfHeight));
            collection.Add(new Point(center.X + halfWidth, center.Y + halfHeight));
            collection.Add(new Point(center.X - halfWidth, center.Y + halfHeight));
            collection.Add(new Point(center.X - halfWidth, center.Y - halfHeight));
            collection.Add(new Point(center.X + halfWidth, center.Y - halfHeight));

            return collection;
        }

        // http://en.wikipedia.org/wiki/Ellipse
        public PointCollection CreateCircle(Point center, double radius, int partsCounts, double paramA = 0, double paramB = 0, bool firstEqualsLast = false)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.SHAPE_GEN_CREATE_CIRC_CENTER, center);
            XEP_Exceptions.CheckBool<ArgumentException>(ResTrans.Language.SHAPE_GEN_CREATE_CIRC_RADIUS, XEP_MathUtils.IsLessOrEqual(radius, 0.0, 1e-6));
            XEP_Exceptions.CheckBool<ArgumentException>(ResTrans.Language.SHAPE_GEN_CREATE_CIRC_PARTS_COUNTS, partsCounts < 0);
            PointCollection collection = new PointCollection();

            // Zero parts returns an empty collection with no closing point; negative counts were
            // already rejected above.
            if (partsCounts == 0)
            {
                return collection;
            }
            // Example: 4 parts give a step of 90 degrees and points at 0, 90, 180 and 270 degrees,
            // then a fifth closing point if requested.
            double rStep = 2.0 * Math.PI / partsCounts;
            for (int i = 0; i < partsCounts; i++)
            {
                double t = rStep * i;
                double deltaX = paramA + radius * Math.Cos(t);
                double deltaY = paramA + radius * Math.Sin(t);
                collection.Add(new Point(center.X + deltaX, center.Y + deltaY));
            }

            // The closing copy is added only when first and last differ, so a single-part circle,
            // whose one point is both, stays at one point.
            if (firstEqualsLast && (collection.First().X != collection.Last().X || collection.First().Y != collection.Last().Y))
            {
                collection.Add(collection.First().Clone());   // push first to the last
            }
            return collection;
        }
    }
}
