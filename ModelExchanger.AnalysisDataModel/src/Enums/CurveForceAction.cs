/*
 * Kinds of line-force action, held in ForceAction of StructuralCurveActionAbstract; OnBeam is 0.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CurveForceAction
    {
        OnBeam,
        RelativeCoordinatesGlobal,
        GlobalY,
        Fxx,
        Fy,
        Fyy,
        eCFA_Force,
        Bending,
        MomentOpening,
        MomentRegion
    }
}
