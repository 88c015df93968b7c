/*
 * Null-aware tolerance comparisons and invariant-culture formatting for double and double?. When
 * no format is given, the default format is built from the digit count of a fixed precision.
 */
using System;
using System.Globalization;
using System.Text;
using GarveNor.CodeContracts;

namespace GarveNor.Extensions
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// A null value becomes 0.
        /// </summary>
        public static double Convert(this double? data)
        {
            return data.GetValueOrDefault();
        }

        public static bool Equals(this double? value, double? other, double precision = 0.00001)
        {
            // Two nulls are equal, and a null and a value are not.
            if (!value.HasValue || !other.HasValue)
            {
                return !value.HasValue && !other.HasValue;
            }

            return Equals(value.Value, other.Value, precision);
        }

        public static bool Equals(this double value, double other, double precision = 0.00001)
        {
            // The tolerance is inclusive: 1.0 and 1.00001 are equal under the default. Any NaN
            // compares unequal.
            return Math.Abs(value - other) <= precision;
        }

        public static string ToInvariantCultureString(this double? value)
        {
            // Null yields null rather than an empty string.
            if (!value.HasValue) return null;

            return value.Value.ToInvariantCultureString();
        }

        public static string ToInvariantCultureString(this double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToFormattedInvariantCultureString(this double? value, string format = null)
        {
            if (!value.HasValue) return null;

            return value.Value.ToFormattedInvariantCultureString(format);
        }

        public static string ToFormattedInvariantCultureString(this double value, string format = null)
        {
            // The default format is rebuilt on every call when none is given.
            var finalFormat = format ?? GetFormat();
            return value.ToString(finalFormat, CultureInfo.InvariantCulture);
        }

        private static string GetFormat()
        {
            const double defaultPrecision = 0.00001;
            var decimalPlaces = GetDecimalPlaces(defaultPrecision);

            // Example: if the loop stops at 5, the format is "0.#####", which prints up to five
            // decimals with no trailing zeros.
            var builder = new StringBuilder("0.");
            for (var index = 0; index < decimalPlaces; index++)
            {
                builder.Append('#');
            }

            return builder.ToString();
        }

        private static int GetDecimalPlaces(double value)
        {
            var i = 0;
            // Counts decimal places until rounding leaves the value unchanged.
            while (Math.Round(value, i) != value)
            {
                i++;
            }

            return i;
        }
    }
}
