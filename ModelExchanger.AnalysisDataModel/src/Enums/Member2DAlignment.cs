/*
 * Alignments Top (0), Bottom, Middle, Left and Right for 2D members.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Member2DAlignment
    {
        Top,
        Bottom,
        Middle,
        Left,
        Right
    }
}
