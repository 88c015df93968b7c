using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  /// <summary>
  ///Is a ADM model of surface edge.
  /// </summary>
  public sealed class SurfaceEdge : IHasEdgeIndexOfStructuralSurfaceMember
  {
    /// <summary>
    /// ResultPositions starts empty and is filled later by the position setter, one entry per
    /// result index.
    /// </summary>
    public SurfaceEdge(int edge, StructuralSurfaceMember member2D, IReadOnlyList<Curve<ICoordinate>> repositionedByEccentricityEzEdges)
    {
      Edge = edge;
      Member2D = member2D;
      RepositionedByEccentricityEzEdges = repositionedByEccentricityEzEdges;

      ResultPositions = new Dictionary<int, SectionIndex>();
    }


    /// <summary>
    /// List is unordered, contains results, and their positions for easier lookup.
    /// </summary>
    /// <remarks>
    /// This is public so that the consumer can map it to ADM model.
    /// At first, I wanted to map it directly to ADM results, but the thing is that the lookup in collection of ADM results would be inefficient.
    /// </remarks>
    public IDictionary<int, SectionIndex> ResultPositions { get; }

    /// <summary>
    /// Edge is the index into RepositionedByEccentricityEzEdges that this result edge matched.
    /// </summary>
    public int Edge { get; }
    public StructuralSurfaceMember Member2D { get; }
    public IReadOnlyList<Curve<ICoordinate>> RepositionedByEccentricityEzEdges { get; }
  }
}
