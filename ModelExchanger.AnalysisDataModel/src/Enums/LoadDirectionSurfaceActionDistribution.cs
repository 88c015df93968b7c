/*
 * Load directions for distributing a surface action: eDirX (0), x, y and z.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadDirectionSurfaceActionDistribution
    {
        eDirX,
        x,
        y,
        z
    }
}
