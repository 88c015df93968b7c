/*
 * Categories of load combination, from Service (0) to Accidental (5).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadCaseCombinationCategory
    {
        Service,
        NationalStandard,
        Combination,
        Ultimate,
        Serviceability,
        Accidental
    }
}
