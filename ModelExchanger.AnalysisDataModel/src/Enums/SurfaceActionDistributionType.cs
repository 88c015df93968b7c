/*
 * Distribution targets Area (0), Beam and Line for a surface action.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum SurfaceActionDistributionType
    {
        Area,
        Beam,
        Line
    }
}
