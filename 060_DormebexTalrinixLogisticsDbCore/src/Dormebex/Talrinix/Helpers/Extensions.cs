/*
 * Finds the first digit position whose tail, from there to the end of the string, parses fully as
 * an int, and returns that index with the parsed value.
 */
using System;

namespace Dormebex.Talrinix.Helpers
{
    public static class Extensions
    {
        public static int SplitNumber(this string _string, out int result)
        {
            char[] indicator = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

            //1.x.y.z / x.y.z.1 / x1.2.3 / 214x.y
            int test = -1;
            int startIndex = -1;
            do
            {
                startIndex = _string.IndexOfAny(indicator, startIndex + 1);
                // For x1.2.3 the tails 1.2.3 and 2.3 fail and 3 parses, giving index 5 and result
                // 3; with no match the index is -1.
                if (startIndex >= 0 && int.TryParse(_string.Substring(startIndex), out test))
                    break;

            } while (startIndex >= 0);

            result = test;

            return startIndex;

        }
    }
}
