/*
 * Wraps a MathNet Vector3D whose components are in meters, exposing them as UnitsNet lengths and
 * overloading operators for vector algebra. Every operator unwraps its operands through
 * GetUnderlyingObject, computes with Vector3D and wraps the result in a new instance. IsUnitVector
 * records whether an instance was built from a UnitVector3D, which lets normalization return an
 * already flagged vector itself. Equality compares components with a 0.01 tolerance.
 */
using System;
using JetBrains.Annotations;
using MathNet.Spatial.Euclidean;
using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class Vector : IEquatable<Vector>
    {
        private readonly Vector3D _vector3D;

        private Vector(Vector3D vector)
        {
            _vector3D = vector;
            IsUnitVector = false;
        }

        /// <summary>
        /// The only constructor that sets IsUnitVector to true; MathNet's Normalize returns a
        /// UnitVector3D, so results of UnitVector and ! land here.
        /// </summary>
        private Vector(UnitVector3D vector)
        {
            _vector3D = new Vector3D(vector.X, vector.Y, vector.Z);
            IsUnitVector = true;
        }

        private Vector(Point3D point)
        {
            _vector3D = new Vector3D(point.X, point.Y, point.Z);
        }

        public Vector(double x, double y, double z) : this(Length.FromMeters(x), Length.FromMeters(y),
            Length.FromMeters(z))
        {
        }

        public Vector(Length x, Length y, Length z)
        {
            _vector3D = new Vector3D(x.Meters, y.Meters, z.Meters);
            IsUnitVector = false;
        }

        public Length X => Length.FromMeters(_vector3D.X);
        public Length Y => Length.FromMeters(_vector3D.Y);
        public Length Z => Length.FromMeters(_vector3D.Z);

        public bool IsUnitVector { get; }

        public double Magnitude => _vector3D.Length;

        public Vector Orthogonal => new Vector(_vector3D.Orthogonal);

        public Vector UnitVector
        {
            get
            {
                if (IsUnitVector)
                {
                    return this;
                }

                return new Vector(_vector3D.Normalize());
            }
        }

        internal object GetUnderlyingObject()
        {
            return _vector3D;
        }

        /// <summary>
        /// True when x and y are both under 1 mm in size, whatever z is; the zero vector also
        /// counts.
        /// </summary>
        public bool IsVertical => Math.Abs(X.Meters) < 0.001 && Math.Abs(Y.Meters) < 0.001;

        /// <summary>
        /// A flagged unit axis is rebuilt directly as a UnitVector3D, while any other axis is
        /// normalized first; the rotated result is a new unflagged Vector.
        /// </summary>
        public Vector Rotate(Vector about, Angle angle)
        {
            var aboutVector = about.IsUnitVector
                ? UnitVector3D.Create(about.X.Meters, about.Y.Meters, about.Z.Meters, double.PositiveInfinity)
                : ((Vector3D) about.GetUnderlyingObject()).Normalize();

            var rotatedVector = ((Vector3D) GetUnderlyingObject()).Rotate(aboutVector,
                MathNet.Spatial.Units.Angle.FromRadians(angle.Radians));

            return new Vector(rotatedVector);
        }

        public static Vector Zero => new Vector(0, 0, 0);

        [NotNull]
        public static Vector operator +([NotNull] Vector first, [NotNull] Vector second)
        {
            var firstVector = (Vector3D) first.GetUnderlyingObject();
            var secondVector = (Vector3D) second.GetUnderlyingObject();
            var result = firstVector + secondVector;

            return new Vector(result);
        }

        [NotNull]
        public static Vector operator -([NotNull] Vector first, [NotNull] Vector second)
        {
            var firstVector = (Vector3D) first.GetUnderlyingObject();
            var secondVector = (Vector3D) second.GetUnderlyingObject();
            var result = firstVector - secondVector;

            return new Vector(result);
        }

        [NotNull]
        public static Vector operator -([NotNull] Vector vectorToNegate)
        {
            var toNegate = (Vector3D) vectorToNegate.GetUnderlyingObject();
            var result = toNegate.Negate();

            return new Vector(result);
        }

        /// <summary>
        /// Returns the unit vector of the provided instance
        /// </summary>
        [NotNull]
        public static Vector operator !([NotNull] Vector vectorToNormalize)
        {
            if (vectorToNormalize.IsUnitVector)
            {
                return vectorToNormalize;
            }

            var toNormalize = (Vector3D) vectorToNormalize.GetUnderlyingObject();
            var result = toNormalize.Normalize();

            return new Vector(result);
        }

        /// <summary>
        /// Scales by the reciprocal: dividing (2, 4, 6) by 2 multiplies by 0.5 and gives (1, 2, 3).
        /// </summary>
        [NotNull]
        public static Vector operator /([NotNull] Vector vectorToScale, double scalar)
        {
            var toScale = (Vector3D) vectorToScale.GetUnderlyingObject();
            var result = toScale.ScaleBy(1 / scalar);

            return new Vector(result);
        }

        [NotNull]
        public static Vector operator *([NotNull] Vector vectorToScale, double scalar)
        {
            var toScale = (Vector3D) vectorToScale.GetUnderlyingObject();
            var result = toScale.ScaleBy(scalar);

            return new Vector(result);
        }

        [NotNull]
        public static Vector operator *(double scalar, [NotNull] Vector vectorToScale)
            => vectorToScale * scalar;

        /// <summary>
        /// Vector times vector is the cross product, not a component-wise product: (1, 0, 0) * (0,
        /// 1, 0) gives (0, 0, 1).
        /// </summary>
        [NotNull]
        public static Vector operator *([NotNull] Vector first, [NotNull] Vector second)
        {
            var firstVector = (Vector3D) first.GetUnderlyingObject();
            var secondVector = (Vector3D) second.GetUnderlyingObject();
            var result = firstVector.CrossProduct(secondVector);

            return new Vector(result);
        }

        /// <summary>
        /// ~ gives the Euclidean length in meters, the same value as Magnitude.
        /// </summary>
        public static double operator ~([NotNull] Vector vectorToCalculateSizeFor)
        {
            return ((Vector3D) vectorToCalculateSizeFor.GetUnderlyingObject()).Length;
        }

        /// <summary>
        /// | gives the dot product: (1, 2, 3) | (4, 5, 6) is 4 + 10 + 18 = 32.
        /// </summary>
        public static double operator |([NotNull] Vector first, [NotNull] Vector second)
        {
            var firstVector = (Vector3D) first.GetUnderlyingObject();
            var secondVector = (Vector3D) second.GetUnderlyingObject();

            return firstVector.DotProduct(secondVector);
        }

        [NotNull]
        public static explicit operator Vector(Point point)
        {
            var p = (Point3D) point.GetUnderlyingObject();
            return new Vector(p);
        }

        [NotNull]
        public static explicit operator Vector(Vector3D mathNetVector)
        {
            return new Vector(mathNetVector);
        }

        /// <summary>
        /// A null left operand is equal only to a null right operand; otherwise Equals decides, and
        /// it returns false for a null right side.
        /// </summary>
        public static bool operator ==(Vector first, Vector second)
        {
            if (!(first is Vector))
            {
                return second is null;
            }

            return first.Equals(second);
        }

        public static bool operator !=(Vector first, Vector second)
        {
            if (!(first is Vector))
            {
                return !(second is null);
            }

            return !first.Equals(second);
        }

        public bool Equals(Vector other)
        {
            if (other is null)
            {
                return false;
            }

            // Example: the component values 0 and 0.006 compare equal, as do 0.006 and 0.012,
            // while 0 and 0.012 do not.
            Vector3D otherVector = (Vector3D) other.GetUnderlyingObject();
            // The 0.01 tolerance is not transitive, so the hash below is the same for every vector
            // to keep vectors that compare equal in the same bucket.
            return _vector3D.Equals(otherVector, 0.01);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact runtime type, then uses the tolerant comparison above.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((Vector) obj);
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return $"({X}, {Y}, {Z})";
        }
    }
}
