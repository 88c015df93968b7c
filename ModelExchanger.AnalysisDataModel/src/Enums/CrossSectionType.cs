/*
 * Kinds of cross-section; the upper-case names are aliases, so MANUFACTURED equals Standard and
 * COMPOUND equals Pairs.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CrossSectionType
    {
        Undefined,
        Standard,
        Parametric,
        Combined,
        General,
        Pairs,
        Single,
        SteelRolled,
        Polygon,
        PARAMETRIC = Parametric,
        MANUFACTURED = Standard,
        COMBINATION = Combined,
        GENERAL = General,
        COMPOUND = Pairs
    }
}
