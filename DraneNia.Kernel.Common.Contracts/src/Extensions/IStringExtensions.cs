/*
 * Declares splitting a string into pieces by a chunk size.
 */
using System.Collections.Generic;

namespace DraneNia.Kernel.Common.Contracts.Extensions
{
    public interface IStringExtensions
    {
        IEnumerable<string> Split(string stringForSplit, int chunkSize);
    }
}
