/*
 * A single system of units, SI, which is therefore also the default.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum SystemOfUnits
    {
        SI
    }
}
