/*
 * Contract for taking the JalvaVex results and returning a filtered, sorted list of internal force
 * results on 2D edges.
 */
using Infrastructure.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface INordevanInternalForcesOn2DEdgeFilterSort
    {
        IReadOnlyList<NordevanInternalForcesOn2DEdge> FilterSort(IReadOnlyList<INordevanResult> resultsFromJalvaVex);
    }
}
