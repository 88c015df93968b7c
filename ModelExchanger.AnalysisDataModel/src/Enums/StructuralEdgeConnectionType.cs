namespace ModelExchanger.AnalysisDataModel.Enums
{
    /// <summary>
    /// Which kind of object an edge support stands on.
    /// </summary>
    public enum StructuralEdgeConnectionType
    {
        StructuralSurfaceMember,
        StructuralSurfaceMemberOpening,
        StructuralSurfaceMemberRegion
    }
}
