/*
 * Types of 2D member, from Membrane (0) to MaterialLayer (6).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Member2DType
    {
        Membrane,
        Diagonal,
        Wall,
        Roof,
        Slab,
        Selected,
        MaterialLayer
    }
}
