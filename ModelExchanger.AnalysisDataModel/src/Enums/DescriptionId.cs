/*
 * Two identifiers, DEFAULT (0) and Undefined, used by manufactured and combination sections.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum DescriptionId
    {
        DEFAULT,
        Undefined
    }
}
