/*
 * Compares doubles against an absolute tolerance, 1e-10 unless one is passed.
 */
using System;

namespace CI
{
  /// <summary>Comparisons of doubles within a tolerance.</summary>
  public static class Extension
  {
    public const double DefaultTolerance = 1e-10;

    public static bool IsEqual(this double value, double other, double tolerance = DefaultTolerance)
    {
      // The bound is inclusive: a difference of exactly the tolerance counts as equal.
      return Math.Abs(value - other) <= tolerance;
    }

    public static bool IsZero(this double value, double tolerance = DefaultTolerance)
    {
      return Math.Abs(value) <= tolerance;
    }

    public static bool IsGreater(this double value, double other, double tolerance = DefaultTolerance)
    {
      // Strictly beyond the tolerance: 1.0 against 1.0 - 5e-11 is neither greater nor lesser, and
      // IsEqual holds.
      return value - other > tolerance;
    }

    public static bool IsLesser(this double value, double other, double tolerance = DefaultTolerance)
    {
      return other - value > tolerance;
    }
  }
}
