/*
 * Immutable parameters for CoordinateSystem.ChangeOrientation: Type picks which axis is redefined
 * and whether X, Y and Z are a direction or a point, and Rotation is the turn applied afterwards
 * about the resulting X axis.
 */
using Infrastructure.Geometry.Enums;

using GarveNor.CodeContracts;

using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class CoordinateSystemAdjustment
    {
        /// <summary>
        /// No axis change and zero rotation, which ChangeOrientation turns into an unchanged copy
        /// of the frame.
        /// </summary>
        public CoordinateSystemAdjustment() : this(CoordinateSystemAdjustmentType.None, UnitsNet.Length.Zero, UnitsNet.Length.Zero, UnitsNet.Length.Zero, Angle.Zero)
        {

        }
        public CoordinateSystemAdjustment(Angle rotation) : this(CoordinateSystemAdjustmentType.None, UnitsNet.Length.Zero, UnitsNet.Length.Zero, UnitsNet.Length.Zero, rotation)
        {

        }
        public CoordinateSystemAdjustment(CoordinateSystemAdjustmentType type, Length x, Length y, Length z) : this(type, x, y, z, Angle.Zero)
        {

        }
        public CoordinateSystemAdjustment(CoordinateSystemAdjustmentType type, Length x, Length y, Length z, Angle rotation)
        {
            Guard.IsDefined(type, nameof(type));

            Type = type;
            X = x;
            Y = y;
            Z = z;
            Rotation = rotation;
        }

        public CoordinateSystemAdjustmentType Type { get; }
        public Length X { get; }
        public Length Y { get; }
        public Length Z { get; }
        public Angle Rotation { get; }
    }
}
