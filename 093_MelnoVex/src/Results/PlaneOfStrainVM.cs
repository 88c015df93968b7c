/*
 * Stores a linear plane of strain as three coefficients: GetStrain treats EpsX as the constant
 * part and multiplies a point's X by EpsY and its Y by EpsZ. It also offers zero and NaN checks,
 * the neutral-axis angle and in-place summation.
 */
using IxveTix;
using System;

namespace MelnoVex.Results
{
    public class PlaneOfStrainVM
    {
        public PlaneOfStrainVM()
        {
            EpsX = 0;
            EpsY = 0;
            EpsZ = 0;
        }

        public PlaneOfStrainVM(double epsX, double epsY, double epsZ)
        {
            EpsX = epsX;
            EpsY = epsY;
            EpsZ = epsZ;
        }

        public double EpsX { get; set; }
        public double EpsY { get; set; }
        public double EpsZ { get; set; }

        public bool IsZero
        {
            get
            {
                // Each coefficient must be within 1E-6 of zero.
                return (Numeric.IsZero(EpsX, 1E-6) && Numeric.IsZero(EpsY, 1E-6) && Numeric.IsZero(EpsZ, 1E-6));
            }
        }

        public bool IsDefined
        {
            get
            {
                // Only NaN makes the plane undefined; infinite coefficients still count as
                // defined.
                return (!double.IsNaN(EpsX) && !double.IsNaN(EpsY) && !double.IsNaN(EpsZ));
            }
        }

        /// <summary>
        /// Угол нейтральной линии
        /// </summary>
        public double AlphaOfNeutralAxis
        {
            get
            {
                // If EpsY is within 1E-9 of zero the angle is 0 whatever EpsZ is; otherwise it is
                // Atan2(-EpsY, EpsZ), e.g. EpsY = 0.001 and EpsZ = 0.001 give -π/4.
                if (!(Numeric.IsZero(EpsY, 1E-9)))
                {
                    return Math.Atan2(-EpsY, EpsZ);
                }

                return 0;
            }
        }

        /// <summary>
        /// Вычислить деформацию 
        /// </summary>
        /// <param name="point">Координаты точки</param>
        /// <returns>Деформация</returns>
        public double GetStrain(Point2D point)
        {
            // E.g. EpsX = 0.001, EpsY = 0.002 and EpsZ = 0 at point (10, 5) give 0.001 + 0.02 =
            // 0.021.
            return EpsX + point.X * EpsY + point.Y * EpsZ;
        }

        /// <summary>
        /// Сложение
        /// </summary>
        /// <param name="addPlane">Добавленная плоскость</param>
        public void Plus(PlaneOfStrainVM addPlane)
        {
            // Changes this plane in place; addPlane is only read.
            EpsX += addPlane.EpsX;
            EpsY += addPlane.EpsY;
            EpsZ += addPlane.EpsZ;
        }
    }
}
