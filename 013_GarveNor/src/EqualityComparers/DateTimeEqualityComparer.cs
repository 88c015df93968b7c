using System;
using System.Collections.Generic;

namespace GarveNor.EqualityComparers
{
    /// <summary>
    /// Compares two points in time as the same instant: both are taken to universal time first.
    /// </summary>
    public class DateTimeEqualityComparer : IEqualityComparer<DateTime>
    {
        public bool Equals(DateTime x, DateTime y) => x.ToUniversalTime() == y.ToUniversalTime();

        public int GetHashCode(DateTime obj) => obj.ToUniversalTime().GetHashCode();
    }
}
