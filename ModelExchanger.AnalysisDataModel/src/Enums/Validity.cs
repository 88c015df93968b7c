/*
 * Two validities, Between (0) and Partly (1).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Validity
    {
        Between,
        Partly
    }
}
