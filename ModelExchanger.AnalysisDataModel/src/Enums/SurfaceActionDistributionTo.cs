/*
 * Axes x (0), y and z that a surface action is distributed to.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum SurfaceActionDistributionTo
    {
        x,
        y,
        z
    }
}
