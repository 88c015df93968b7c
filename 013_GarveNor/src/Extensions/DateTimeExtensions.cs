/*
 * Compares two DateTime values through one shared DateTimeEqualityComparer, whose rules decide the
 * result.
 */
using System;
using GarveNor.EqualityComparers;

namespace GarveNor.Extensions
{
    public static class DateTimeExtensions
    {
        private static readonly DateTimeEqualityComparer dateTimeEqualityComparer = new DateTimeEqualityComparer();

        public static bool IsEqualTo(this DateTime value, DateTime other)
        {
            return dateTimeEqualityComparer.Equals(value, other);
        }
    }
}
