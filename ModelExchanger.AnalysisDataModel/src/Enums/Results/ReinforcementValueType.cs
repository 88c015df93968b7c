/*
 * A single member, Unknown, which is therefore also the default.
 */
namespace ModelExchanger.AnalysisDataModel.Enums.Results
{
    public enum ReinforcementValueType
    {
        Unknown
    }
}
