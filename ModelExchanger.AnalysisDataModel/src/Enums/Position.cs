/*
 * Positions Start (0), End and Centric, each a distinct value.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Position
    {
        Start,
        End,
        Centric
    }
}
