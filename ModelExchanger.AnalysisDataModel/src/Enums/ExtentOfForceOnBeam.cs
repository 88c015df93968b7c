/*
 * Extent of a beam point load (IHasPointStructuralActionOnBeam.Extent): between two points or the
 * whole beam.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum ExtentOfForceOnBeam
    {
        BetweenTwoPoints,
        WholeBeam
    }
}
