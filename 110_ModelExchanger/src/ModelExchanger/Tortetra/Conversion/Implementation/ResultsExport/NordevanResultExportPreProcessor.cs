using GarveNor.Mappers;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  public sealed class NordevanResultExportPreProcessor : INordevanResultExportPreProcessor
  {
    private readonly IFemToAdmSurfaceEdgeMapper edgeMapper;
    private readonly IMultipleResultPositionSetter positionSetter;
    private readonly INordevanInternalForcesOn2DEdgeFilterSort filter;
    private readonly INordevanResultResultsOnUnmappedEdgesRemover remover;
    private readonly IResultIndexPreprocessor indexPreprocessor;

    public NordevanResultExportPreProcessor(IFemToAdmSurfaceEdgeMapper edgeMapper, IMultipleResultPositionSetter positionSetter, INordevanInternalForcesOn2DEdgeFilterSort filter, INordevanResultResultsOnUnmappedEdgesRemover remover, IResultIndexPreprocessor indexPreprocessor)
    {
      this.edgeMapper = edgeMapper;
      this.positionSetter = positionSetter;
      this.filter = filter;
      this.remover = remover;
      this.indexPreprocessor = indexPreprocessor;
    }

    /// <summary>
    /// The order matters. Positions need the mapped edges, unmapped results can only be removed
    /// once mapping is done, and index fixing runs last over the final ResultPositions.
    /// </summary>
    public (IReadOnlyDictionary<string, SurfaceEdge> dictionary, IReadOnlyList<INordevanResult> processedResults) Process(IReadOnlyList<INordevanResult> resultsFromJalvaVex, IReferenceDictionary referenceDictionary)
    {
      //Filter and sort results of interest
      var results2DEdge = filter.FilterSort(resultsFromJalvaVex);

      //for each 2D edge, map ADM edges
      var surfaceEdges = new Dictionary<string, SurfaceEdge>();
      // This fills surfaceEdges in place, keyed by result name. A name that gets no entry is
      // treated as unmapped.
      edgeMapper.Map(results2DEdge, referenceDictionary, surfaceEdges);

      //Now, set the creation index for results (so that each result knows where it is).
      positionSetter.SetPositions(results2DEdge, surfaceEdges);

      //remove unmapped results
      var results = remover.RemoveUnmapped(results2DEdge, surfaceEdges);

      //"fix" result index numbers which might be different from result index numbers in each Surface Edge.
      indexPreprocessor.SetResultIndex(surfaceEdges);

      return (surfaceEdges, results);
    }
  }
}
