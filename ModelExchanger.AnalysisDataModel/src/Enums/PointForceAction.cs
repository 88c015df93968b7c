/*
 * Kinds of point force action: Fixed (0), Free, OnBeam and Static.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum PointForceAction
    {
        Fixed,
        Free,
        OnBeam,
        Static
    }
}
