using Infrastructure.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  public sealed class SingleResultPositionSetter : ISingleResultPositionSetter
  {
    private readonly ISectionCalculationService sectionCalculationService;

    public SingleResultPositionSetter(ISectionCalculationService sectionCalculationService)
    {
      this.sectionCalculationService = sectionCalculationService;
    }

    /// <summary>
    /// <see cref="ISingleResultPositionSetter.SetResultPosition"/>
    /// </summary>
    public void SetResultPosition(IDictionary<string, SurfaceEdge> dictionary, NordevanInternalForcesOn2DEdge twoDResult)
    {
      // A result whose edge was not mapped is skipped without an error.
      if (dictionary.TryGetValue(twoDResult.Name, out var surfaceEdge))
      {
        // The first result seen for an index wins. Later ones with the same index are ignored and
        // their coordinates are never used.
        if (!surfaceEdge.ResultPositions.ContainsKey(twoDResult.Index))
        {
          //if the index contains the result index, it means that we already have the result index (e.g. when the node is passed twice in different API calls)
          var shape = surfaceEdge.RepositionedByEccentricityEzEdges[surfaceEdge.Edge];
          var position = sectionCalculationService.Calculate(new Point(twoDResult.PosX, twoDResult.PosY, twoDResult.PosZ), shape);

            //Can also use surface edge count, but here it is more explicit for the user that it is position index.
          surfaceEdge.ResultPositions.Add(twoDResult.Index, new SectionIndex(position));
        }
      }
    }
  }
}
