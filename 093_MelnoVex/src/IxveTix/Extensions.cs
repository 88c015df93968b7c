using System;
using System.Collections.Generic;
using MelnoVex;

namespace IxveTix
{
    public static class Extensions
    {
        /// <summary>
        /// Each coordinate is compared on its own with a strict less-than. Points exactly the
        /// tolerance apart are not equal, and the test is not Euclidean distance.
        /// </summary>
        public static bool IsEqual(this Point2D point, Point2D p, double tolerance = 0.001)
        {
            return (Math.Abs(p.X - point.X) < tolerance
                    && Math.Abs(p.Y - point.Y) < tolerance);
        }

        /// <summary>
        /// The first item with the largest key; default for an empty or null sequence.
        /// </summary>
        public static T MaxBy<T>(this IEnumerable<T> items, Func<T, double> key) => MaxByWithPrecision(items, key, 0.0);

        public static T MinBy<T>(this IEnumerable<T> items, Func<T, double> key) => MinByWithPrecision(items, key, 0.0);

        /// <summary>
        /// The first item whose key is not exceeded by any later one by more than the precision, so
        /// of near-equal maxima the earliest wins.
        /// </summary>
        public static T MaxByWithPrecision<T>(this IEnumerable<T> items, Func<T, double> key, double precision)
        {
            return ExtremeBy(items, key, (candidate, best) => candidate > best + precision);
        }

        public static T MinByWithPrecision<T>(this IEnumerable<T> items, Func<T, double> key, double precision)
        {
            return ExtremeBy(items, key, (candidate, best) => candidate < best - precision);
        }

        private static T ExtremeBy<T>(IEnumerable<T> items, Func<T, double> key, Func<double, double, bool> better)
        {
            T best = default;
            double bestKey = double.NaN;
            if (items == null)
            {
                return best;
            }

            foreach (var item in items)
            {
                double itemKey = key(item);
                if (double.IsNaN(bestKey) || better(itemKey, bestKey))
                {
                    best = item;
                    bestKey = itemKey;
                }
            }

            return best;
        }

        public static VALTETIAString Translate(this string key) => new VALTETIAStringTranslate(key);

        public static VALTETIAString DoesNotTranslate(this string text) => new VALTETIAStringDoesNotTranslate(text);
    }
}
