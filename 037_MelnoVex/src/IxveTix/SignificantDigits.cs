using System;
using System.Globalization;

namespace IxveTix
{
    public static class SignificantDigits
    {
        /// <summary>
        /// Rounds to the given number of significant digits and prints without an exponent, e.g.
        /// 12345.6 with 3 digits gives "12300" and 0.0012345 gives "0.00123".
        /// </summary>
        public static string SignificantDigitsToString(double value, NumberFormatInfo numberFormat, int digits)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString(numberFormat);
            }

            if (value == 0.0 || digits <= 0)
            {
                return 0.0.ToString("F0", numberFormat);
            }

            int magnitude = (int)Math.Floor(Math.Log10(Math.Abs(value))) + 1;
            int decimals = Math.Max(0, digits - magnitude);
            double scale = Math.Pow(10, magnitude - digits);
            double rounded = decimals > 0 ? Math.Round(value, Math.Min(decimals, 15)) : Math.Round(value / scale) * scale;

            return rounded.ToString("F" + decimals, numberFormat);
        }
    }
}
