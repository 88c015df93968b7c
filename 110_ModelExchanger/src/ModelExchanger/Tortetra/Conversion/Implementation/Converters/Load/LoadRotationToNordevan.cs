/*
 * Turns a 3D load direction vector into a signed magnitude, a main ActionDirection and rotation
 * angles Rx, Ry and Rz in radians. The constructor decides once which components count as zero.
 * Every other property derives from that pattern through ZeroCount, is computed on first read and
 * is then cached in a nullable field. A vector with at most one near-zero component is valid and
 * gets angles. A single-axis vector or a zero vector is described only by direction and signed
 * magnitude, with all angles zero.
 */
using System;
using GarveNor.CodeContracts;
using GarveNor.Converters;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    public class LoadRotationToNordevan
    {
        /// <summary>
        /// Each backing field stays null until its property is first read; after that the stored
        /// value is returned unchanged.
        /// </summary>
        private double? magnitude;
        private ActionDirection? direction;
        private double? rx;
        private double? ry;
        private double? rz;
        private long? zeroCount;

        /// <summary>
        /// The initializer runs before the constructor body, so the zero tests there use 1e-6;
        /// assigning Precision later does not change IsXZero, IsYZero or IsZZero.
        /// </summary>
        public double Precision { get; set; } = 1e-6;

        public LoadRotationToNordevan(MathNet.Spatial.Euclidean.Vector3D vector3D)
        {
            this.Vector3D = Guard.IsNotNull(
                vector3D, nameof(vector3D));
            // Each component is judged against Precision once here, and these flags drive every
            // later case choice.
            this.IsXZero = GeometryUtils.IsZero(this.Vector3D.X, Precision);
            this.IsYZero = GeometryUtils.IsZero(this.Vector3D.Y, Precision);
            this.IsZZero = GeometryUtils.IsZero(this.Vector3D.Z, Precision);
        }

        public double Magnitude
        {
            get
            {
                if (this.magnitude == null)
                {
                    this.magnitude = this.Vector3D.Length;
                    // The sign of the nonzero component carries over only for a vector along one
                    // axis, e.g. (0, 0, -5) gives -5 while (3, 0, -4) gives 5.
                    if (this.ZeroCount == 2 && ((!this.IsXZero && this.Vector3D.X < 0) || (!this.IsYZero && this.Vector3D.Y < 0) || (!this.IsZZero && this.Vector3D.Z < 0)))
                    {
                        this.magnitude *= -1;
                    }
                }

                return (double)this.magnitude;
            }
        }

        public MathNet.Spatial.Euclidean.Vector3D Vector3D { get; }

        /// <summary>
        /// True when at least two components are nonzero; single-axis and zero vectors are invalid
        /// and get zero angles.
        /// </summary>
        public bool IsValid => this.ZeroCount <= 1;

        public bool IsXZero { get; }

        public bool IsYZero { get; }

        public bool IsZZero { get; }

        public ActionDirection Direction
        {
            get
            {
                if (this.direction == null)
                {
                    // Z is kept when no component is zero, when only X or only Y is zero, and for
                    // the zero vector; with only Z zero the direction is Y, e.g. (1, 1, 0) gives
                    // Y.
                    this.direction = ActionDirection.Z;
                    if (this.ZeroCount == 1 && this.IsZZero)
                    {
                        this.direction = ActionDirection.Y;
                    }

                    // With two zeros the single nonzero axis is picked, e.g. (0, 2, 0) gives Y; if
                    // only Z is nonzero the default Z stays.
                    if (this.ZeroCount == 2)
                    {
                        if (!this.IsXZero)
                        {
                            this.direction = ActionDirection.X;
                        }

                        if (!this.IsYZero)
                        {
                            this.direction = ActionDirection.Y;
                        }
                    }
                }

                return (ActionDirection)this.direction;
            }
        }

        public double Rx
        {
            get
            {
                if (this.rx == null)
                {
                    this.rx = 0;
                    // Invalid vectors keep the cached zero and return early.
                    if (!this.IsValid)
                    {
                        return (double)this.rx;
                    }

                    // The X rotation applies when no component is zero or when only X is zero,
                    // e.g. (0, 1, 1) gives -atan2(1, 1) = -π/4.
                    if (this.ZeroCount == 0 || (this.ZeroCount == 1 && this.IsXZero))
                    {
                            this.rx = -Math.Atan2(this.Vector3D.Y, this.Vector3D.Z);
                    }
                }

                return (double)this.rx;
            }
        }

        public double Ry
        {
            get
            {
                if (this.ry == null)
                {
                    this.ry = 0;
                    if (!this.IsValid)
                    {
                        return (double)this.ry;
                    }

                    // With no zeros, Magnitude is the plain positive length because its sign flip
                    // needs two zeros, e.g. (1, 1, 1) gives asin(1/√3) ≈ 0.615.
                    if (this.ZeroCount == 0)
                    {
                        this.ry = Math.Asin(this.Vector3D.X / this.Magnitude);
                    }

                    // With only Y zero the angle lies in the XZ plane, e.g. (1, 0, 1) gives
                    // atan2(1, 1) = π/4.
                    if (this.ZeroCount == 1 && this.IsYZero)
                    {
                        this.ry = Math.Atan2(this.Vector3D.X, this.Vector3D.Z);
                    }
                }

                return (double)this.ry;
            }
        }

        public double Rz
        {
            get
            {
                if (this.rz == null)
                {
                    this.rz = 0;
                    if (!this.IsValid)
                    {
                        return 0;
                    }

                    // Only a vector with Z alone zero gets a nonzero Rz, e.g. (1, 1, 0) gives
                    // -atan2(1, 1) = -π/4; with no zeros Rz stays 0.
                    if (this.ZeroCount == 1 && this.IsZZero)
                    {
                        this.rz = -Math.Atan2(this.Vector3D.X, this.Vector3D.Y);
                    }
                }

                return (double)this.rz;
            }
        }

        public long ZeroCount
        {
            get
            {
                if (this.zeroCount == null)
                {
                    // Counts the near-zero components, from 0 to 3, once from the constructor's
                    // flags.
                    this.zeroCount = 0;
                    if (this.IsXZero)
                    {
                        this.zeroCount += 1;
                    }

                    if (this.IsYZero)
                    {
                        this.zeroCount += 1;
                    }

                    if (this.IsZZero)
                    {
                        this.zeroCount += 1;
                    }
                }

                return (long)this.zeroCount;
            }
        }
    }
}
