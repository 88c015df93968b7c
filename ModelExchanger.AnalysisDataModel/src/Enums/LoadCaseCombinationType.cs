/*
 * How load cases combine: Quasi_Permament (0), Envelope or LinearCombination.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadCaseCombinationType
    {
        Quasi_Permament,
        Envelope,
        LinearCombination
    }
}
