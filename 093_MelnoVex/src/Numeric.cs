/*
 * Compares doubles within a precision that defaults to 1e-6, and also converts between degrees and
 * radians and gives a sign. AreEquals and the two inclusive comparisons first accept two
 * infinities of the same sign as matching. IsInInterval is built from the two inclusive checks.
 */
using System;

namespace MelnoVex
{
    public static class Numeric
    {
        public const double EPSILON6 = 0.000001;

        /// <summary>
        /// Null gives true, as does a present value within precision of zero.
        /// </summary>
        public static bool IsNullOrZero(double? value, double precision = 0.000001) 
        {
            if (!value.HasValue) return true;
            return Math.Abs(value.Value) <= precision;
        }
        /// <summary>
        /// Inclusive: a value exactly precision away from zero still counts as zero.
        /// </summary>
        public static bool IsZero(double value, double precision = 0.000001) { return Math.Abs(value) <= precision; }

        public static bool AreEquals(double leftValue, double rightValue, double precision = 0.000001)
        {
            // Infinity minus infinity is NaN, which fails every comparison, so same-signed
            // infinities are accepted here first.
            if (CheckInfinity(leftValue, rightValue))
            {
                return true;
            }

            // Strict: a difference of exactly precision is not equal, unlike IsZero.
            return (Math.Abs(leftValue - rightValue) < precision);
        }

        /// <summary>
        /// True only if left exceeds right by at least precision: 1.00001 against 1 is more,
        /// 1.0000005 is not.
        /// </summary>
        public static bool IsMore(double leftValue, double rightValue = 0.0, double precision = 0.000001) { return (leftValue - rightValue >= precision); }

        public static bool IsMoreOrEqual(double leftValue, double rightValue, double precision = 0.000001)
        {
            if (CheckInfinity(leftValue, rightValue))
            {
                return true;
            }

            // True unless left falls more than precision below right.
            return (rightValue - leftValue <= precision);
        }

        /// <summary>
        /// Mirror of IsMore: right must exceed left by at least precision.
        /// </summary>
        public static bool IsLess(double leftValue, double rightValue, double precision = 0.000001) { return (rightValue - leftValue >= precision); }

        public static bool IsLessOrEqual(double leftValue, double rightValue, double precision = 0.000001)
        {
            if (CheckInfinity(leftValue, rightValue))
            {
                return true;
            }

            // True unless left exceeds right by more than precision.
            return (leftValue - rightValue <= precision);
        }
        public static double DegreeToRadian(double angle)
        {
            return (Math.PI * angle) / 180.0;
        }
        public static double RadianToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        private static bool CheckInfinity(double leftValue, double rightValue)
        {
            return (double.IsPositiveInfinity(leftValue) && double.IsPositiveInfinity(rightValue) ||
                    double.IsNegativeInfinity(leftValue) && double.IsNegativeInfinity(rightValue));
        }

        /// <summary>
        /// Проверка входит ли это значение в интервал
        /// </summary>
        /// <param name="minimum">Минимум диапазона</param>
        /// <param name="maximum">Максимум диапазона</param>
        /// <param name="value">Текущее значение</param>
        public static bool IsInInterval(double minimum, double maximum, double value, double precision = 0.000001)
        {
            // Bounds are ordered with Min and Max first, so IsInInterval(5, 1, 3) is true just
            // like IsInInterval(1, 5, 3).
            return ((IsLessOrEqual(Math.Min(minimum, maximum), value, precision)) && (IsMoreOrEqual(Math.Max(minimum, maximum), value, precision)));
        }


        /// <summary>
        /// Возвращает знак указанного числа
        /// </summary>
        /// <param name="value">Число</param>
        /// <returns>Возращаемые числа: -1, если значение меньше нуля; 1, если значение больше нуля</returns>
        public static double Sign(double value)
        {
            // Zero counts as positive and returns 1.
            return value < 0 ? -1 : 1;
        }
    }
}
