/*
 * Wraps a MathNet.Spatial coordinate system behind the library's own Point and Vector types,
 * keeping the Origin, X, Y and Z properties and the private MathNet instance describing the same
 * frame. Public constructors set the properties first and then call InitializeMathNet to build the
 * MathNet copy, while the private constructor reads the properties out of a MathNet instance
 * instead. ChangeOrientation, SwapXYZ, SetAxisAsZ and ChangeOrigin each return a new instance, and
 * the shown code never changes an instance after construction. ChangeOrientation first redefines
 * the axes through ChangeAxis, then optionally rotates about the resulting X axis.
 */
using System;

using Infrastructure.Geometry.Enums;

using MathNet.Spatial.Euclidean;
using MathNet.Spatial.Units;

using GarveNor.CodeContracts;

using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class CoordinateSystem
    {
        /// <summary>
        /// MathNet copy of the frame, read by Transform, ChangeOrientation and GetUnderlyingObject,
        /// so it must be built by InitializeMathNet or the private constructor before any of them
        /// runs.
        /// </summary>
        private MathNet.Spatial.Euclidean.CoordinateSystem coordinateSystem;
        /// <summary>
        /// Used by ChangeOrientation to wrap a MathNet result; each axis and the origin are copied
        /// component by component into new Vector and Point objects so the properties match the
        /// stored frame.
        /// </summary>
        private CoordinateSystem(MathNet.Spatial.Euclidean.CoordinateSystem coordinateSystem)
        {
            this.coordinateSystem = coordinateSystem;

            X = new Vector(this.coordinateSystem.XAxis.X, this.coordinateSystem.XAxis.Y, this.coordinateSystem.XAxis.Z);
            Y = new Vector(this.coordinateSystem.YAxis.X, this.coordinateSystem.YAxis.Y, this.coordinateSystem.YAxis.Z);
            Z = new Vector(this.coordinateSystem.ZAxis.X, this.coordinateSystem.ZAxis.Y, this.coordinateSystem.ZAxis.Z);
            Origin = new Point(this.coordinateSystem.Origin.X, this.coordinateSystem.Origin.Y, this.coordinateSystem.Origin.Z);
        }
        public CoordinateSystem() : this(new Point(0.0, 0.0, 0.0),
                                         new Vector(1.0, 0, 0),
                                         new Vector(0, 1.0, 0),
                                         new Vector(0, 0, 1.0))
        {
        }

        public CoordinateSystem(Point origin) : this(origin,
                                                     new Vector(1.0, 0, 0),
                                                     new Vector(0, 1.0, 0),
                                                     new Vector(0, 0, 1.0))
        {
        }

        public CoordinateSystem(Point origin, Vector vX, Vector vY, Vector vZ)
        {
            Origin = origin;

            this.X = vX;
            this.Y = vY;
            this.Z = vZ;

            InitializeMathNet();
        }

        /// <summary>
        /// Builds a frame from an X direction alone: a zero vector falls back to the global axes,
        /// and any other vector is normalised, with Y and Z derived in DetermineYZAxis.
        /// </summary>
        public CoordinateSystem(Point origin, Vector vX)
        {
            Origin = origin;

            if (vX == Vector.Zero)
            {
                this.X = new Vector(1.0, 0, 0);
                this.Y = new Vector(0, 1.0, 0);
                this.Z = new Vector(0, 0, 1.0);
            }
            else
            {
                DetermineYZAxis(vX);
            }

            InitializeMathNet();
        }

        private sealed class AxisCalculationResult
        {
            public AxisCalculationResult(Vector xAxis, Vector yAxis, Vector zAxis)
            {
                XAxis = xAxis;
                YAxis = yAxis;
                ZAxis = zAxis;
            }

            public Vector XAxis { get; }
            public Vector YAxis { get; }
            public Vector ZAxis { get; }
        }

        private void DetermineYZAxis(Vector vX)
        {
            this.X = vX.UnitVector;

            // If vX vector is parallel with Z axis. make Y vector as one of the global axis
            if (vX.IsVertical)
            {
                Y = new Vector(0, 1, 0); 
                Z = X * Y;
            }
            // If it is not parallel, take Z as global Z axis, but make it perpendicular to vX to get Y axis. Z axis is the cross product between vX and Y
            else
            {
                // Example, with * as the cross product named above: vX = (2,0,0) gives X =
                // (1,0,0), Y = (0,0,1) × (1,0,0) = (0,1,0) and Z = (1,0,0) × (0,1,0) = (0,0,1),
                // the global axes.
                Y = (new Vector(0, 0, 1) * X).UnitVector;
                Z = (X * Y).UnitVector;
            }
        }

        private void InitializeMathNet()
        {
            Point3D origin = (Point3D)Origin.GetUnderlyingObject();

            MathNet.Spatial.Euclidean.Vector3D xAxis = (MathNet.Spatial.Euclidean.Vector3D)X.GetUnderlyingObject();
            MathNet.Spatial.Euclidean.Vector3D yAxis = (MathNet.Spatial.Euclidean.Vector3D)Y.GetUnderlyingObject();
            MathNet.Spatial.Euclidean.Vector3D zAxis = (MathNet.Spatial.Euclidean.Vector3D)Z.GetUnderlyingObject();

            this.coordinateSystem = new MathNet.Spatial.Euclidean.CoordinateSystem(origin, xAxis, yAxis, zAxis);
        }

        public Point Origin { get; }

        public Vector X { get; private set; }
        public Vector Y { get; private set; }
        public Vector Z { get; private set; }

        internal object GetUnderlyingObject()
        {
            return this.coordinateSystem;
        }

        /// <summary>
        /// Maps transformationVector through the MathNet frame and adds the mapped vector to Origin
        /// to get the returned point.
        /// </summary>
        public Point Transform(Vector transformationVector)
        {
            MathNet.Spatial.Euclidean.Vector3D tVector = (MathNet.Spatial.Euclidean.Vector3D)transformationVector.GetUnderlyingObject();
            MathNet.Spatial.Euclidean.Vector3D transformedVector = this.coordinateSystem.Transform(tVector);

            Point3D origin = (Point3D)Origin.GetUnderlyingObject();
            Point3D destination = origin + transformedVector;

            return new Point(destination.X, destination.Y, destination.Z);
        }

        /// <summary>
        /// Redefines the axes when metaData.Type is not None, otherwise starts from an equal copy
        /// of the current frame; if the rotation differs from zero by more than 0.00001 in absolute
        /// terms, the frame is then turned about its new X axis. vX is only used by the axis
        /// redefinition.
        /// </summary>
        public CoordinateSystem ChangeOrientation(Vector vX, CoordinateSystemAdjustment metaData)
        {
            MathNet.Spatial.Euclidean.CoordinateSystem adjustedCoordSys;

            if (metaData.Type != CoordinateSystemAdjustmentType.None)
            {
                adjustedCoordSys = ChangeAxis(vX, metaData);
            }
            else
            {
                adjustedCoordSys = new MathNet.Spatial.Euclidean.CoordinateSystem(this.coordinateSystem.Origin,
                                                                                  this.coordinateSystem.XAxis, 
                                                                                  this.coordinateSystem.YAxis, 
                                                                                  this.coordinateSystem.ZAxis);
            }

            if (metaData.Rotation.Equals(UnitsNet.Angle.Zero, 0.00001, ComparisonType.Absolute) == false)
            {
                adjustedCoordSys = Rotate(adjustedCoordSys, metaData);
            }

            return new CoordinateSystem(adjustedCoordSys);
        }

        private MathNet.Spatial.Euclidean.CoordinateSystem ChangeAxis(Vector vX, CoordinateSystemAdjustment metaData)
        {
            Vector directionVector = DetermineVectorForChangeAxis(metaData);
            AxisCalculationResult axisCalculationResult;

            switch (metaData.Type) 
            { 
                case CoordinateSystemAdjustmentType.YByVector:
                case CoordinateSystemAdjustmentType.YByPoint:
                    axisCalculationResult = CalculateYZAxisByDirectionVector(vX, directionVector, Axis.Y);
                    break;
                case CoordinateSystemAdjustmentType.ZByVector:
                case CoordinateSystemAdjustmentType.ZByPoint:
                    axisCalculationResult = CalculateYZAxisByDirectionVector(vX, directionVector, Axis.Z);
                    break;
                // These types and any other value map to Axis.X, for which
                // CalculateYZAxisByDirectionVector returns the current axes unchanged.
                case CoordinateSystemAdjustmentType.XByVector:
                case CoordinateSystemAdjustmentType.TiltOfVectorDefinedByPoint:
                default:
                    axisCalculationResult = CalculateYZAxisByDirectionVector(vX, directionVector, Axis.X);
                    break;
            }

            return new MathNet.Spatial.Euclidean.CoordinateSystem((Point3D)Origin.GetUnderlyingObject(), 
                                                                  (Vector3D)axisCalculationResult.XAxis.GetUnderlyingObject(), 
                                                                  (Vector3D)axisCalculationResult.YAxis.GetUnderlyingObject(), 
                                                                  (Vector3D)axisCalculationResult.ZAxis.GetUnderlyingObject());
        }

        /// <summary>
        /// For the ByVector types X, Y and Z, read in meters, are a direction; for YByPoint and
        /// ZByPoint they are a point, and the direction runs from Origin to it. Both results are
        /// normalised.
        /// </summary>
        private Vector DetermineVectorForChangeAxis(CoordinateSystemAdjustment metaData)
        {
            Vector vectorForChangeAxis = new Vector(metaData.X.Meters, metaData.Y.Meters, metaData.Z.Meters).UnitVector;
            if (metaData.Type == CoordinateSystemAdjustmentType.YByPoint || metaData.Type  == CoordinateSystemAdjustmentType.ZByPoint)
            {
                vectorForChangeAxis = (new Point(metaData.X.Meters, metaData.Y.Meters, metaData.Z.Meters) - Origin).UnitVector;
            }

            return vectorForChangeAxis;
        }

        /// <summary>
        /// Turns the frame about its own normalised X axis by metaData.Rotation, converted through
        /// radians, and rebuilds it with the origin taken before rotating, so the result keeps that
        /// origin.
        /// </summary>
        private MathNet.Spatial.Euclidean.CoordinateSystem Rotate(MathNet.Spatial.Euclidean.CoordinateSystem coordinateSystemToRotate, CoordinateSystemAdjustment metaData)
        {
            Point3D origin = coordinateSystemToRotate.Origin;
            UnitVector3D rotationAxis = coordinateSystemToRotate.XAxis.Normalize();

            MathNet.Spatial.Units.Angle rotation = MathNet.Spatial.Units.Angle.FromRadians(metaData.Rotation.Radians);
            MathNet.Spatial.Euclidean.CoordinateSystem rotatedCoordinateSystem = coordinateSystemToRotate.RotateCoordSysAroundVector(rotationAxis, rotation);

            return new MathNet.Spatial.Euclidean.CoordinateSystem(origin, rotatedCoordinateSystem.XAxis, rotatedCoordinateSystem.YAxis, rotatedCoordinateSystem.ZAxis);
        }

        /// <summary>
        /// Cyclic shift: the new X, Y and Z are the old Y, Z and X, which keeps the frame's
        /// handedness.
        /// </summary>
        public CoordinateSystem SwapXYZ()
        {
            return new CoordinateSystem(Origin, Y, Z, X);
        }

        /// <summary>
        /// Axis.X takes one shift, making the old X the new Z; Axis.Y takes two, (X,Y,Z) → (Y,Z,X)
        /// → (Z,X,Y), making the old Y the new Z. Axis.Z and any other value return this unchanged.
        /// </summary>
        public CoordinateSystem SetAxisAsZ(Axis axis)
        {
            switch (axis)
            {
                case Axis.Y:
                    return SwapXYZ().SwapXYZ();
                case Axis.X:
                    return SwapXYZ();
            }
            return this;
        }

        public CoordinateSystem ChangeOrigin(Point newOrigin)
        {
            Guard.IsNotNull(newOrigin, nameof(newOrigin));

            return new CoordinateSystem(newOrigin, X, Y, Z);
        }

        /// <summary>
        /// Starts from this frame's current axes and replaces them in only two cases: a zero vX
        /// gives the global axes, and for Axis.Y or Axis.Z with vX not parallel to directionVector
        /// the axes are rebuilt around vX, which is used without normalising. A parallel direction
        /// or Axis.X keeps the current axes.
        /// </summary>
        private AxisCalculationResult CalculateYZAxisByDirectionVector(Vector vX, Vector directionVector, Axis axisForDirectionVector)
        {
            var xAxis = X;
            var yAxis = Y;
            var zAxis = Z;
            if (vX == Vector.Zero)
            {
                xAxis = new Vector(1, 0, 0);
                yAxis = new Vector(0, 1, 0);
                zAxis = new Vector(0, 0, 1);
            }
            else
            {
                Vector crossProduct = vX * directionVector;
                if (crossProduct != Vector.Zero)
                {
                    switch (axisForDirectionVector)
                    {
                        case Axis.Y:
                            xAxis = vX;
                            // Z is normal to the plane of vX and the direction, and Y = Z × X lies
                            // in that plane on the direction's side. Example: vX = (1,0,0) and
                            // direction (0,1,0) give Z = (0,0,1) and Y = (0,1,0).
                            zAxis = crossProduct.UnitVector;
                            yAxis = (zAxis * xAxis).UnitVector;
                            break;
                        case Axis.Z:
                            xAxis = vX;
                            // Y is the negated normal, so Z = X × Y lands in the plane on the
                            // direction's side. Example: vX = (1,0,0) and direction (0,0,1) give a
                            // cross product of (0,−1,0), so Y = (0,1,0) and Z = (0,0,1).
                            yAxis = (-crossProduct).UnitVector;
                            zAxis = (xAxis * yAxis).UnitVector;
                            break;
                        case Axis.X:
                            break;
                    }
                }
            }

            return new AxisCalculationResult(xAxis, yAxis, zAxis);
        }
    }
}
