/*
 * Renumbers result positions per model edge. SurfaceEdge entries that point to the same member and
 * edge are pooled, and the SectionIndex objects of all their ResultPositions are numbered in
 * Section order.
 */
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class ResultIndexPreprocessor : IResultIndexPreprocessor
    {
        public void SetResultIndex(IReadOnlyDictionary<string, SurfaceEdge> dictionary)
        {
            // Keys are (Member2D, Edge) tuples, so two FEM edges that matched the same member edge
            // land in one group.
            IEnumerable<IEnumerable<SectionIndex>> nestedAdmEdgesGroups = dictionary.Values
                .GroupBy(item => (item.Member2D, item.Edge))
                .Select(group => group.Select(g => g.ResultPositions))
                .Select(a => a.SelectMany(item => item.Values));

            foreach (IEnumerable<SectionIndex> nestedAdmEdgesGroup in nestedAdmEdgesGroups)
            {
                // For example, sections 0.5 and 0 from one FEM edge and 1.0 from another on the
                // same member edge get Index 1, 0 and 2.
                foreach ((SectionIndex full, int index) in nestedAdmEdgesGroup.OrderBy(item => item.Section).Select((item, index) => (item, index)))
                {
                    full.Index = index;
                }
            }
        }
    }
}
