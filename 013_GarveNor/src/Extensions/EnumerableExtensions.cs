/*
 * Helpers to join a sequence into a delimited string and to filter it by a runtime Type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveNor.Extensions
{
    public static class EnumerableExtensions
    {
        public static string ConvertToString<T>(this IEnumerable<T> data, Func<T, string> convertor, char separator = ';')
        {
            string converted = string.Empty;

            // Null data or a null convertor yields an empty string instead of throwing.
            if (convertor == null || data == null)
            {
                return converted;
            }

            // The sequence is enumerated twice, here and in the loop below.
            int count = data.Count();

            foreach (var item in data)
            {
                converted += convertor(item);

                count--;

                if (count > 0)
                {
                    // The separator plus a space goes between items only: [1,2,3] gives "1; 2; 3".
                    converted += separator.ToString() + " ";
                }
            }

            return converted;
        }

        public static IEnumerable<T> OfType<T>(this IEnumerable<T> data, Type type)
        {
            // IsInstanceOfType also matches subclasses and implementers of type.
            return data.Where(x => type.IsInstanceOfType(x));
        }
    }
}
