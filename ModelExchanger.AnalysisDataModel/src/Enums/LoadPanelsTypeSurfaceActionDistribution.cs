/*
 * Where a distributed surface load is passed; eLoadToNodes is 0 and the default.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadPanelsTypeSurfaceActionDistribution
    {
        eLoadToNodes,
        eLoadToOpeningEdges,
        Default,
        Area,
        Beam,
        Line
    }
}
