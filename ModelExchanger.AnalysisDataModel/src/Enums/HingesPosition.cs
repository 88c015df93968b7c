/*
 * Declares no named members; only the default value 0 exists, unnamed.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum HingesPosition
    {

    }
}
