/*
 * Plane geometry helpers built on one parametric solver, GetVectorsRelativeIntersection, which
 * finds where two point-plus-direction lines meet as multiples of each direction. Projection
 * intersects a line with its perpendicular through the point. The point-on-line and
 * point-on-segment tests then measure the distance to that projection. Parallel or zero-length
 * directions yield the pair (0, 0) instead of an error.
 */
using System;
using System.Windows;

namespace MelnoVex
{
    /// <summary>
    /// geometric checks and computations on points and vectors in the plane
    /// </summary>
    public static class BoolOperations
    {
        /// <summary>
        /// Passing the line test alone accepts points beyond either end, so both coordinates must
        /// also pass Numeric.IsInInterval against the endpoints' coordinates.
        /// </summary>
        public static bool IsPointOnAbscissa(Point2D beginLine, Point2D endLine, Point2D checkedPoint, double precision = 1e-06)
        {
            return IsPointOnLine(beginLine, endLine, checkedPoint, precision)
                && Numeric.IsInInterval(beginLine.X, endLine.X, checkedPoint.X, precision)
                && Numeric.IsInInterval(beginLine.Y, endLine.Y, checkedPoint.Y, precision);
        }

        public static bool IsPointOnLine(Point2D beginLine, Point2D endLine, Point2D checkedPoint, double precision = 1e-06)
        {
            // The point lies on the line when it sits at zero distance, within precision, from its
            // own projection; for a zero-length line the projection falls back to beginLine.
            return Numeric.IsZero(GetPointOfPointProjectedToLine(beginLine, endLine, checkedPoint).GetDistanceToPoint(checkedPoint), precision);
        }

        public static Point2D GetPointOfPointProjectedToLine(Point2D beginPoint, Point2D endPoint, Point2D point)
        {
            Vector lineVector = new Vector(endPoint.X - beginPoint.X, endPoint.Y - beginPoint.Y);
            return GetPointOnLineByRelativePosition(beginPoint, endPoint, GetRelativePositionOfPointProjectedToLine(beginPoint, lineVector, point));
        }

        public static Point2D GetPointOnLineByRelativePosition(Point2D beginPoint, Point2D endPoint, double relativePosition)
        {
            return GetPointOnLineByRelativePosition(beginPoint, new Vector(endPoint.X - beginPoint.X, endPoint.Y - beginPoint.Y), relativePosition);
        }

        public static Point2D GetPointOnLineByRelativePosition(Point2D beginPoint, Vector vector, double relativePosition)
        {
            return new Point2D(beginPoint.X + relativePosition * vector.X, beginPoint.Y + relativePosition * vector.Y);
        }

        public static double GetRelativePositionOfPointProjectedToLine(Point2D beginPoint, Vector vector, Point2D point)
        {
            // The normal is perpendicular to the line, so crossing the line with the normal
            // through the point lands on the foot of the perpendicular; Item1 is that spot as a
            // multiple of vector.
            Vector normal = GetNormalVector(vector);
            return GetVectorsRelativeIntersection(beginPoint, vector, point, normal).Item1;
        }

        public static Tuple<double, double> GetVectorsRelativeIntersection(Point2D firstVectorPoint, Vector firstVector, Point2D secondVectorPoint, Vector secondVector)
        {
            // Parallel or opposite directions, or near-zero lengths, have no single crossing; (0,
            // 0) is returned instead of dividing by a zero cross product.
            if (AreVectorsParallel(firstVector, secondVector) != 0 || Numeric.IsZero(firstVector.Length, 1e-06) || Numeric.IsZero(secondVector.Length, 1e-06))
                return Tuple.Create(0d, 0d);

            // Solves firstVectorPoint + s*firstVector = secondVectorPoint + t*secondVector with 2D
            // cross products. Example: (0,0)+s(2,0) and (1,5)+t(0,-2) give s = -2/-4 = 0.5 here
            // and t = 10/4 = 2.5 below, both meeting at (1,0).
            double firstPosition = (secondVectorPoint.X * secondVector.Y - secondVectorPoint.Y * secondVector.X - firstVectorPoint.X * secondVector.Y + firstVectorPoint.Y * secondVector.X)
                / (firstVector.X * secondVector.Y - firstVector.Y * secondVector.X);
            double secondPosition = (firstVectorPoint.X * firstVector.Y - firstVectorPoint.Y * firstVector.X - secondVectorPoint.X * firstVector.Y + secondVectorPoint.Y * firstVector.X)
                / (secondVector.X * firstVector.Y - secondVector.Y * firstVector.X);

            return Tuple.Create(firstPosition, secondPosition);
        }

        /// <summary>
        /// 1 if the vectors point the same way, -1 if they are opposite, 0 if not parallel or one of them is null
        /// </summary>
        public static int AreVectorsParallel(Vector firstVector, Vector checkedVector, double precision = 1e-06)
        {
            if (Numeric.IsZero(firstVector.Length, precision) || Numeric.IsZero(checkedVector.Length, precision))
                return 0;

            // The cross product scales with both lengths, so it is compared against precision
            // squared; then the signed angle separates same direction (about 0) from opposite
            // (about π): (1,0) and (-2,0) give π, so -1.
            if (Numeric.IsZero(firstVector.X * checkedVector.Y - firstVector.Y * checkedVector.X, Math.Pow(precision, 2)))
                return Numeric.IsZero(AngleBetweenVectors(firstVector, checkedVector), precision) ? 1 : -1;

            return 0;
        }

        /// <summary>
        /// Atan2 of cross and dot gives the signed angle from firstVector to checkedVector in (-π,
        /// π], counterclockwise positive; (1,0) to (0,1) gives π/2.
        /// </summary>
        public static double AngleBetweenVectors(Vector firstVector, Vector checkedVector)
        {
            double sine = firstVector.X * checkedVector.Y - checkedVector.X * firstVector.Y;
            double cosine = firstVector.X * checkedVector.X + firstVector.Y * checkedVector.Y;
            return Math.Atan2(sine, cosine);
        }

        /// <summary>
        /// A quarter turn clockwise with the length kept: (1,0) becomes (0,-1).
        /// </summary>
        public static Vector GetNormalVector(Vector vector)
        {
            return new Vector(vector.Y, -vector.X);
        }

        public static Vector GetUnitVector(Point2D begPoint, Point2D endPoint)
        {
            Vector vector = new Vector(endPoint.X - begPoint.X, endPoint.Y - begPoint.Y);
            double length = vector.Length;
            if (Numeric.IsZero(length, 1e-06))
                return vector;

            return vector / length;
        }

        public static bool GetVectorLineAbsoluteIntersection(Point2D lineBeginPoint, Point2D lineEndPoint, Point2D vectorPoint, Vector vector, ref Point2D intersection)
        {
            Tuple<double, double> relativeIntersection = GetVectorsRelativeIntersection(lineBeginPoint, lineEndPoint - lineBeginPoint, vectorPoint, vector);
            // The (0, 0) pair from parallel or degenerate input means no intersection, so a
            // crossing exactly at both start points also reports false.
            if (Numeric.IsZero(relativeIntersection.Item1, 1e-06) && Numeric.IsZero(relativeIntersection.Item2, 1e-06))
                return false;

            double vectorPosition = relativeIntersection.Item2;
            // Item2 may be negative, so vector acts as an unbounded line, and intersection is
            // written even when the segment check below returns false.
            intersection = vectorPoint + vector * vectorPosition;
            return IsPointOnAbscissa(lineBeginPoint, lineEndPoint, intersection);
        }
    }
}
