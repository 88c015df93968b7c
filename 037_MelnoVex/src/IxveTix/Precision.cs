using System;

namespace IxveTix
{
    /// <summary>
    /// Comparisons of doubles within a tolerance.
    /// </summary>
    public static class Precision
    {
        public const double DefaultTolerance = 1e-10;

        public static bool IsZero(double value, double tolerance = DefaultTolerance) => Math.Abs(value) <= tolerance;

        public static bool IsEqual(double first, double second, double tolerance = DefaultTolerance) => Math.Abs(first - second) <= tolerance;

        /// <summary>
        /// True when first is below second by more than the tolerance.
        /// </summary>
        public static bool IsLess(double first, double second, double tolerance = DefaultTolerance) => first < second - tolerance;
    }
}
