/*
 * Load groups of results, ActionLoad (0) first, then Unknown, Live and SingleLoad.
 */
namespace ModelExchanger.AnalysisDataModel.Enums.Results
{
    public enum LoadGroup
    {
        ActionLoad,
        Unknown,
        Live,
        SingleLoad
    }
}
