/*
 * Drops internal-force results on 2D edges whose name has no surface edge in the dictionary, and
 * keeps every other result type.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  /// <summary>
  /// <see cref="INordevanResultResultsOnUnmappedEdgesRemover"/>
  /// </summary>
  public sealed class NordevanResultResultsOnUnmappedEdgesRemover : INordevanResultResultsOnUnmappedEdgesRemover
  {
    /// <summary>
    /// Results that are not 2D-edge results always pass. A 2D-edge result named "E1" stays only if
    /// the dictionary has key "E1". Order is kept in a new array.
    /// </summary>
    public IReadOnlyList<INordevanResult> RemoveUnmapped(IReadOnlyList<INordevanResult> resultsFromJalvaVex, IDictionary<string, SurfaceEdge> dictionary)
    {
      //Remove unmapped results.
      resultsFromJalvaVex = resultsFromJalvaVex!
        .Where(item => item is not NordevanInternalForcesOn2DEdge on2D || dictionary.ContainsKey(on2D.Name))
        .ToArray();

      return resultsFromJalvaVex;
    }
  }
}
