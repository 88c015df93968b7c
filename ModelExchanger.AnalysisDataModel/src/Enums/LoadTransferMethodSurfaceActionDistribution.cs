/*
 * One transfer method only, eGenerMethodTributaryArea, which is therefore the default.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadTransferMethodSurfaceActionDistribution
    {
        eGenerMethodTributaryArea
    }
}
