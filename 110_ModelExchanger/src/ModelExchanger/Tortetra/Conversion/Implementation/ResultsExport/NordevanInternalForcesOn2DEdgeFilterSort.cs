using Infrastructure.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  /// <summary>
  /// See also <see cref="INordevanInternalForcesOn2DEdgeFilterSort"/>
  /// </summary>
  public sealed class NordevanInternalForcesOn2DEdgeFilterSort : INordevanInternalForcesOn2DEdgeFilterSort
  {
    /// <returns>2DEdge results ordered by name (ascending) and then by Position</returns>
    public IReadOnlyList<NordevanInternalForcesOn2DEdge> FilterSort(IReadOnlyList<INordevanResult> resultsFromJalvaVex)
    {
      // Sorting by name groups each edge's results together, and sorting by Index then keeps them
      // in a stable order within the edge, so a repeated index always keeps its first occurrence.
      return resultsFromJalvaVex.OfType<NordevanInternalForcesOn2DEdge>().OrderBy(row => row.Name).ThenBy(row => row.Index).ToArray();
    }
  }
}
