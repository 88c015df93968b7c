/*
 * Contract for setting result indexes from a read-only SurfaceEdge dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface IResultIndexPreprocessor
    {
        void SetResultIndex(IReadOnlyDictionary<string, SurfaceEdge> dictionary);
    }
}
