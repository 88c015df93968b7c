/*
 * Mutable 2D point with an optional integer id and helpers for distance and translation. An
 * equality comparer treats points lying within 1e-6 of each other as equal.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace MelnoVex
{
    /// <summary>
    /// The debugger shows a point as [X,Y], without its Id.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("[{X},{Y}]")]
    public class Point2D
    {
        public Point2D()
        {
            X = 0.0;
            Y = 0.0;
        }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point2D(double x, double y, int id)
        {
            X = x;
            Y = y;
            Id = id;
        }
        public double X { get; set; }
        public double Y { get; set; }
        public int Id { get; set; }

        public double GetDistanceToPoint(Point2D point)
        {
           // Euclidean distance: from (0,0) to (3,4) it gives 5.
           return Math.Sqrt(Math.Pow(point.X - X, 2.0) + Math.Pow(point.Y - Y, 2.0));
        }

        public static Vector operator -(Point2D point1, Point2D point2)
        {
            return new Vector(point2.X- point1.X, point2.Y-point1.Y);
        }

        public static Point2D operator +(Point2D point,Vector vector)
        {
            // The result keeps no id, because it is built by the two-argument constructor, so Id
            // is 0.
            return new Point2D(point.X + vector.X, point.Y + vector.Y);
        }

        public bool IsEqual(Point2D point)
        {
            // Checks each coordinate separately against 1e-6, whereas Point2DComparer tests the
            // straight-line distance.
            return Numeric.AreEquals(X, point.X, 1e-06) && Numeric.AreEquals(Y, point.Y, 1e-06);
        }
    }

    public class Point2DComparer: IEqualityComparer<Point2D>
    {
        public bool Equals(Point2D x, Point2D y)
        {
            // Points within a distance of 1e-6 count as equal, so the hash cannot depend on the
            // coordinates.
            return Numeric.IsZero(x.GetDistanceToPoint(y), 1e-06);
        }

        public int GetHashCode(Point2D obj)
        {
            return 0;
        }
    }
   
}
