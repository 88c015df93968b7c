/*
 * Where a line load lies, as StructuralCurveActionAbstract.Location holds it; Length is 0.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Location
    {
        Length,
        OnProjected,
        OnNegSide,
        Middle,
        ON_MEMBER,
        TO_DISTRIBUTION_FROM_A_TO_B
    }
}
