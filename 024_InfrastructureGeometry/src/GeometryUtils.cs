/*
 * Static helpers for rounding, clamping and comparing doubles with an absolute tolerance that is
 * 1e-6 unless given.
 */
using System;

namespace Infrastructure.Geometry
{
    public static class GeometryUtils
    {
        /// <summary>
        /// Halves round away from zero, so Round(2.5, 0) is 3 and Round(-2.5, 0) is -3, not the
        /// even neighbour.
        /// </summary>
        public static double Round(double value, int digits = 6)
        {
            var result = Math.Round(value, digits, MidpointRounding.AwayFromZero);

            return result;
        }

        public static double CorrectOnLimitMax(double value, double limit)
        {
            if (value > limit)
            {
                return limit;
            }

            return value;
        }

        public static double CorrectOnLimitMin(double value, double limit)
        {
            if (value < limit)
            {
                return limit;
            }

            return value;
        }

        public static bool IsEqual(double val1, double val2, double limit = 1e-6)
        {
            return Math.Abs(val2 - val1) <= limit;
        }

        public static bool IsZero(double val, double limit = 1e-6)
        {
            return IsEqual(val, 0, limit);
        }

        /// <summary>
        /// Strict: true only when val2 exceeds val1 by more than limit, so IsLessThan(1.0,
        /// 1.0000005) is false because values within the tolerance count as equal.
        /// </summary>
        public static bool IsLessThan(double val1, double val2, double limit = 1e-6)
        {
            return (val2 - val1) > limit;
        }

        /// <summary>
        /// True when val1 is at most limit above val2, so tolerance-equal values pass.
        /// </summary>
        public static bool IsLessOrEqual(double val1, double val2, double limit = 1e-6)
        {
            return (val1 - val2) <= limit;
        }

        public static bool IsGreaterThan(double val1, double val2, double limit = 1e-6)
        {
            return IsLessThan(val2, val1, limit);
        }

        public static bool IsGreaterOrEqual(double val1, double val2, double limit = 1e-6)
        {
            return IsLessOrEqual(val2, val1, limit);
        }
    }
}
