/*
 * Alignments of a curve; Center is 0, and ArbitraryDefinitionSegment also sets it as its initial
 * Alignment.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CurveAlignment
    {
        Center,
        RightMiddle,
        NoPosition,
        Centroid,
        EccLeftTop,
        Start,
        End,
        StartEnd,
        Middle,
        Quarter1,
        StartMiddle,
        EndMiddle,
        StartQuarter1,
        EndQuarter1
    }
}
