/*
 * A single duration, Permanent, which is therefore also its default value.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Duration
    {
        Permanent
    }
}
