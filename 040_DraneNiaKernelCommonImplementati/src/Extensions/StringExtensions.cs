/*
 * Cuts a string into chunks of chunkSize, with any remainder added as a final shorter chunk. When
 * the remainder is under 2% of chunkSize, the chunk size grows first.
 */
using System.Collections.Generic;
using System.Linq;
using DraneNia.Kernel.Common.Contracts.Extensions;

namespace DraneNia.Kernel.Common.Implementation.Extensions
{
    internal sealed class StringExtensions : IStringExtensions
    {
        public IEnumerable<string> Split(string stringForSplit, int chunkSize)
        {
            // A null or empty string, or a chunk size of zero or less, gives an empty sequence.
            if (stringForSplit == null || stringForSplit.Length <= 0 || chunkSize <= 0)
                return Enumerable.Empty<string>();

            // For example, length 2005 and chunkSize 1000 give rest 5, which is below 20, so
            // chunkSize becomes 1005 and rest becomes 1000; the result is one chunk of 1005 and
            // then one of 1000.
            int rest = stringForSplit.Length % chunkSize;

            // A smaller one enlarges every chunk instead; what the enlarged chunks leave becomes the final chunk.
            if (rest < chunkSize * 0.02) rest = stringForSplit.Length % (chunkSize += rest);

            IList<string> result = SplitString(stringForSplit, chunkSize);

            return AddRest(stringForSplit, rest, result);
        }

        // ReSharper disable once PossibleNullReferenceException
        private static IList<string> SplitString(string stringForSplit, int chunkSize)
        {
            // Integer division gives the count of full chunks; for length 10 and size 4 it is two,
            // "abcd" and "efgh".
            return Enumerable.Range(0, stringForSplit.Length / chunkSize)
                .Select(counter => stringForSplit.Substring(counter * chunkSize, chunkSize))
                .ToList();
        }

        private static IList<string> AddRest(string stringForSplit, int rest, IList<string> result)
        {
            // The last rest characters are exactly those not covered by the full chunks, for
            // example "ij".
            if (rest > 0) result.Add(stringForSplit.Substring(stringForSplit.Length - rest, rest));

            return result;
        }
    }
}
