/*
 * Five groups of model content: loads, supports and hinges, elements, results and actions.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum IgnoredGroups
    {
        Load,
        SupportsAndHinges,
        StructuralElements,
        Results,
        Actions
    }
}
