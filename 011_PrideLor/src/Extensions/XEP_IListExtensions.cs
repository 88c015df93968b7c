/*
 * Refills a list from a sorted sequence and then tells every item to raise its change
 * notifications.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using PrideLor.SharedInterface;

namespace PrideLor.Extensions
{
    public static class XEP_IListExtensions
    {
        /// <summary>
        /// When the counts match, items are overwritten slot by slot, so the list keeps its length
        /// and instance; otherwise it is cleared and rebuilt. RaiseAll then runs on every item
        /// either way.
        /// </summary>
        public static void Prepare<T>(this IList<T> combinations, IEnumerable<T> listSorted) where T : IXEP_RaiseAll
        {
            if (combinations.Count == listSorted.Count())
            {
                for (int i = 0; i < listSorted.Count(); i++)
                {
                    combinations[i] = listSorted.ElementAt(i);
                }
            }
            else
            {
                combinations.Clear();
                foreach (var item in listSorted)
                {
                    combinations.Add(item);
                }
            }

            foreach (var item in combinations)
            {
                item.RaiseAll();
            }
        }
    }
}
