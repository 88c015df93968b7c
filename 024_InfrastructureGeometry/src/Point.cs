using System;

using MathNet.Spatial.Euclidean;

using GarveNor.CodeContracts;

using UnitsNet;

namespace Infrastructure.Geometry
{
    /// <summary>
    /// Immutable point stored in meters. Equality uses a tolerance of 0.00001.
    /// </summary>
    public sealed class Point : IEquatable<Point>
    {
        private readonly Point3D _point3D;

        public Point(double x, double y, double z) : this(UnitsNet.Length.FromMeters(x), UnitsNet.Length.FromMeters(y), UnitsNet.Length.FromMeters(z))
        {

        }

        public Point(Length x, Length y, Length z)
        {
            this._point3D = new Point3D(x.Meters, y.Meters, z.Meters);
        }

        private Point(Point3D point)
        {
            this._point3D = point;
        }

        private Point(Vector3D vector)
        {
            this._point3D = vector.ToPoint3D();
        }

        public Length X => UnitsNet.Length.FromMeters(this._point3D.X);
        public Length Y => UnitsNet.Length.FromMeters(this._point3D.Y);
        public Length Z => UnitsNet.Length.FromMeters(this._point3D.Z);

        internal object GetUnderlyingObject()
        {
            return this._point3D;
        }

        /// <summary>
        /// Translates the point position by the provided vector and returns a new point
        /// </summary>
        /// <param name="point">The point that should be moved.</param>
        /// <param name="translationVector">The direction and length of the translation.</param>
        /// <returns>New point at the new location.</returns>
        public static Point operator +(Point point, Vector translationVector)
        {
            Guard.IsNotNull(point, nameof(point));
            Guard.IsNotNull(translationVector, nameof(translationVector));

            Point3D point3D = (Point3D)point.GetUnderlyingObject();
            MathNet.Spatial.Euclidean.Vector3D vector3D = (MathNet.Spatial.Euclidean.Vector3D)translationVector.GetUnderlyingObject();

            Point3D result = point3D + vector3D;

            return new Point(result);
        }

        /// <summary>
        /// Translates the point position by the reversed direction of the provided vector and returns a new point
        /// </summary>
        /// <param name="point">The point that should be moved.</param>
        /// <param name="translationVector">The direction and length of the translation.</param>
        /// <returns>New point at the new location.</returns>
        public static Point operator -(Point point, Vector translationVector)
        {
            Guard.IsNotNull(point, nameof(point));
            Guard.IsNotNull(translationVector, nameof(translationVector));

            Point3D point3D = (Point3D)point.GetUnderlyingObject();
            MathNet.Spatial.Euclidean.Vector3D vector3D = (MathNet.Spatial.Euclidean.Vector3D)translationVector.GetUnderlyingObject();

            Point3D result = point3D - vector3D;

            return new Point(result);
        }

        /// <summary>
        /// Calculates a vector that goes from the "second" point to the "first" point.
        /// </summary>
        /// <param name="first">First point</param>
        /// <param name="second">Second point</param>
        /// <returns>Calculated vector between the points.</returns>
        public static Vector operator -(Point first, Point second)
        {
            Guard.IsNotNull(first, nameof(first));
            Guard.IsNotNull(second, nameof(second));

            Point3D first3DPt = (Point3D)first.GetUnderlyingObject();
            Point3D second3DPt = (Point3D)second.GetUnderlyingObject();

            // The result is first minus second, that is, a vector pointing from second toward
            // first.
            Vector3D vect3D = first3DPt - second3DPt;

            return new Vector(UnitsNet.Length.FromMeters(vect3D.X), UnitsNet.Length.FromMeters(vect3D.Y), UnitsNet.Length.FromMeters(vect3D.Z));
        }

        public static bool operator ==(Point first, Point second)
        {
            if (first is null)
            {
                return second is null;
            }

            return first.Equals(second);
        }

        public static bool operator !=(Point first, Point second)
        {
            if (first is null)
            {
                return !(second is null);
            }

            return !(first == second);
        }

        public static explicit operator Point(Vector vector)
        {
            Guard.IsNotNull(vector, nameof(vector));

            return new Point((MathNet.Spatial.Euclidean.Vector3D)vector.GetUnderlyingObject());
        }

        public bool Equals(Point other)
        {
            if (other is null)
            {
                return false;
            }

            Point3D thisPoint = this._point3D;
            Point3D otherPoint = (Point3D)other.GetUnderlyingObject();

            // The tolerance is applied through MathNet's Point3D.Equals.
            return thisPoint.Equals(otherPoint, 0.00001);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Point)obj);
        }

        public override int GetHashCode()
        {
            // The hash comes from the exact coordinates, so points that are equal within tolerance
            // can hash differently. Hash-based lookups may therefore miss near-equal points.
            return this._point3D.GetHashCode();
        }

        public override string ToString()
        {
            return $"({X}, {Y}, {Z})";
        }
    }
}
