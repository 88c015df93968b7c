using System;
using System.Collections.Generic;

namespace PrideLor.Math
{
    /// <summary>
    /// Comparisons of doubles within a precision, angle conversion, safe division and bar area.
    /// </summary>
    public static class XEP_MathUtils
    {
        public const double c_defaultPrecision = 1e-6;

        /// <summary>
        /// True when the two values differ by no more than the precision.
        /// </summary>
        public static bool CompareDouble(this double first, double second, double precision = c_defaultPrecision)
        {
            return System.Math.Abs(first - second) <= precision;
        }

        public static bool IsEqual(this double first, double second, double precision = c_defaultPrecision)
        {
            return CompareDouble(first, second, precision);
        }

        public static bool IsLessOrEqual(this double first, double second, double precision = c_defaultPrecision)
        {
            return first < second || CompareDouble(first, second, precision);
        }

        public static bool IsLessThan(this double first, double second, double precision = c_defaultPrecision)
        {
            return first < second && !CompareDouble(first, second, precision);
        }

        public static bool IsGreaterOrEqual(this double first, double second, double precision = c_defaultPrecision)
        {
            return first > second || CompareDouble(first, second, precision);
        }

        public static bool IsGreaterThan(this double first, double second, double precision = c_defaultPrecision)
        {
            return first > second && !CompareDouble(first, second, precision);
        }

        /// <summary>
        /// True when the value lies in [min, max], the bounds widened by the precision.
        /// </summary>
        public static bool IsOnInterval(double value, double min, double max, double precision = c_defaultPrecision)
        {
            return value.IsGreaterOrEqual(min, precision) && value.IsLessOrEqual(max, precision);
        }

        /// <summary>
        /// Ratio of the two values, 0 when the denominator is zero.
        /// </summary>
        public static double SafeRatio(this double numerator, double denominator)
        {
            return !denominator.IsEqual(0) ? numerator / denominator : 0.0;
        }

        public static double ToDeg(double radians)
        {
            return radians * 180.0 / System.Math.PI;
        }

        public static double ToRad(double degrees)
        {
            return degrees * System.Math.PI / 180.0;
        }

        /// <summary>
        /// Area of a round bar of the given diameter.
        /// </summary>
        public static double BarArea(double diameter)
        {
            return System.Math.PI * diameter * diameter / 4.0;
        }

        /// <summary>
        /// The item with the greatest value, or the default when the list is empty.
        /// </summary>
        public static T FindMaxValue<T>(this IList<T> items, Func<T, double> value)
        {
            T max = default(T);
            bool found = false;
            foreach (var item in items)
            {
                if (!found || value(item) > value(max))
                {
                    max = item;
                    found = true;
                }
            }
            return max;
        }
    }
}
