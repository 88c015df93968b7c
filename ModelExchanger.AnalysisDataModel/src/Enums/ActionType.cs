/*
 * Kinds of action, numbered 0 to 3 in declaration order, with Nothing last.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum ActionType
    {
        Permanent,
        Accidental,
        Variable,
        Nothing
    }
}
