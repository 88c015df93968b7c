/*
 * How members are selected: eSelectionAll (0) through LIST (4), all distinct values.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum TypeSelectionSurfaceActionDistribution
    {
        eSelectionAll,
        eSelectionByType,
        All,
        NONE,
        LIST
    }
}
