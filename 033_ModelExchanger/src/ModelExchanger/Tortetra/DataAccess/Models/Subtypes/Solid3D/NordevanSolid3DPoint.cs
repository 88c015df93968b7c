/*
 * A solid vertex whose coordinates are stored as UnitsNet lengths and read or written in meters
 * through the Get and Set methods. Equality compares each axis within an absolute tolerance of
 * 1e-12, and hashing rounds each coordinate to 12 decimals before combining them.
 */
using System;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    using System.Diagnostics;
    using System.Globalization;

    using ModelExchanger.Shared.Models.Infrastructure;

    using UnitsNet;
    using UnitsNet.Units;

    public sealed class NordevanSolid3DPoint : IEquatable<NordevanSolid3DPoint>
    {
        /// <summary>
        /// Optional position number; only ToString uses it, and it plays no part in Equals or
        /// GetHashCode.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? index;

        public NordevanSolid3DPoint()
        {
        }

        /// <summary>
        /// The values are taken as meters.
        /// </summary>
        public NordevanSolid3DPoint(double x, double y, double z)
        {
            SetX(x);
            SetY(y);
            SetZ(z);
        }

        public Length UnitX { get; set; }

        public Length UnitY { get; set; }

        public Length UnitZ { get; set; }

        public double GetX() => UnitX.Meters;

        public void SetX(double value) => UnitX = new Length(value, LengthUnit.Meter);

        public double GetY() => UnitY.Meters;

        public void SetY(double value) => UnitY = new Length(value, LengthUnit.Meter);

        public double GetZ() => UnitZ.Meters;

        public void SetZ(double value) => UnitZ = new Length(value, LengthUnit.Meter);

        public int? Index
        {
            get => index;
            set => index = value;
        }

        public override string ToString()
        {
            // An unset index prints as "?", as in "Id:?_X:1_Y:0_Z:0".
            string idPart = "Id:" + (index?.ToString(CultureInfo.InvariantCulture) ?? "?");

            return idPart + "_X:" + GetDoubleForHasCode(GetX()).ToString(CultureInfo.InvariantCulture) +
                   "_Y:" + GetDoubleForHasCode(GetY()).ToString(CultureInfo.InvariantCulture) +
                   "_Z:" + GetDoubleForHasCode(GetZ()).ToString(CultureInfo.InvariantCulture);
        }

        public bool Equals(NordevanSolid3DPoint other) => Equals(other, true);

        public override bool Equals(object obj)
        {
            if (EquatableHelp.CheckObjectReference(this, obj))
            {
                return true;
            }

            return obj is NordevanSolid3DPoint point && Equals(point, false);
        }

        private bool Equals(NordevanSolid3DPoint other, bool checkReference)
        {
            if (checkReference && EquatableHelp.CheckObjectReference(this, other))
            {
                return true;
            }

            // X values of 1.0 and 1.0 + 5e-13 meters count as equal; 1.0 and 1.0 + 1e-11 do not.
            return UnitX.Equals(other.UnitX, 1e-12, ComparisonType.Absolute) &&
                   UnitY.Equals(other.UnitY, 1e-12, ComparisonType.Absolute) &&
                   UnitZ.Equals(other.UnitZ, 1e-12, ComparisonType.Absolute);
        }

        public override int GetHashCode()
        {
            // A computed 0.30000000000000004 rounds to 0.3, so it hashes like a coordinate set
            // directly to 0.3.
            int hashCode = GetDoubleForHasCode(GetX()).GetHashCode();
            hashCode = (hashCode * 397) ^ GetDoubleForHasCode(GetY()).GetHashCode();
            hashCode = (hashCode * 397) ^ GetDoubleForHasCode(GetZ()).GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// ToString uses this too, so printed coordinates show the same 12-decimal rounding as the
        /// hash.
        /// </summary>
        private double GetDoubleForHasCode(double value)
        {
            return Math.Round(value, 12);
        }
    }
}
