/*
 * Directions of a line moment, the TDirection of StructuralCurveMoment: X, Y and MY.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum MomentDirection
    {
        X,
        Y,
        MY
    }
}
