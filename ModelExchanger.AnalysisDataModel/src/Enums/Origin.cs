/*
 * Begin is an alias of Start, so both equal 0, the default.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Origin
    {
        Start,
        End,
        LowHeigth,
        HighHeigth,
        NormalToNormal,
        Centre,
        Default,
        Begin = Start
    }
}
