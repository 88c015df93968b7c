using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// An object on an edge of a surface member, given by the edge's index.
    /// </summary>
    public interface IHasEdgeIndex
    {
        int? Edge { get; }
    }

    /// <summary>
    /// An edge of a given surface member.
    /// </summary>
    public interface IHasEdgeIndexOfStructuralSurfaceMember
    {
        int Edge { get; }

        StructuralSurfaceMember Member2D { get; }
    }
}
