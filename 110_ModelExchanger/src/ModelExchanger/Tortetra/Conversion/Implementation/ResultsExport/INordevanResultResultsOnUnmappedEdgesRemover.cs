/*
 * Contract that takes the JalvaVex results and the name-keyed SurfaceEdge dictionary, and returns
 * a list of results of the same type.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface INordevanResultResultsOnUnmappedEdgesRemover
    {
        IReadOnlyList<INordevanResult> RemoveUnmapped(IReadOnlyList<INordevanResult> resultsFromJalvaVex, IDictionary<string, SurfaceEdge> dictionary);
    }
}
