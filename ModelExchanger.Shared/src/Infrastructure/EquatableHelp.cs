using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Shared.Models.Infrastructure
{
    /// <summary>
    /// Shared steps of Equals implementations.
    /// </summary>
    public static class EquatableHelp
    {
        /// <summary>
        /// True when both are the same instance.
        /// </summary>
        public static bool CheckObjectReference(object first, object second) => ReferenceEquals(first, second);

        /// <summary>
        /// True when both are null, or both are set and hold the same number of items.
        /// </summary>
        public static bool EqualIEnumerable<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }

            return first.Count() == second.Count();
        }
    }
}
