using GarveNor.Exceptions;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  /// <summary>
  /// <see cref="ISurfaceEdgeMappingService"/>
  /// </summary>
  public sealed class SurfaceEdgeMappingService : ISurfaceEdgeMappingService
  {
    private readonly IEdgeMappingService edgeMappingService;
    private readonly ISurfaceEccentricityRepositionService repositionService;

    public SurfaceEdgeMappingService( IEdgeMappingService edgeMappingService, ISurfaceEccentricityRepositionService repositionService)
    {
      this.edgeMappingService = edgeMappingService;
      this.repositionService = repositionService;
    }

    /// <summary>
    /// Entry method to get indexes of ADM edges from FEM edge points.
    /// There is a little bit of an catch. The ADM edges needs to be repositioned based on eccentricity. Otherwise the matching might fail.
    /// </summary>
    /// <exception cref="ModelExchangerException"></exception>
    public MappedEdgeIndex GetMappedEdgeIndexOfSameEdge(StructuralSurfaceMember member2D, IReadOnlyList<Point> points)
    {
      var results2DEdge = repositionService.GetEccentricityPositions(member2D);

      // Take(2) is enough to tell a unique match from an ambiguous one, so the search stops
      // without testing every edge.
      var matchedAdmEdgesIndexes= results2DEdge
        .Select((edge, edgeIndex) => (edge, edgeIndex))
        .Where(row => edgeMappingService.MapToGivenEdge(row.edge, points))
        .Take(2)
        .ToArray();

      switch (matchedAdmEdgesIndexes.Count())
      {
        case > 1:
          throw new ModelExchangerException("An edge coming from FEM is mapped to 2 or more edges from ADM/NORDEVAN for surface " + member2D.Name);
        case 1:
          //Position index is being set directly.
          return new MappedEdgeIndex(matchedAdmEdgesIndexes.First().edgeIndex, results2DEdge);
        default:
          // No matching edge gives null. The caller must treat this as an unmapped edge.
          return null!;
      }
    }
    
  }
}
