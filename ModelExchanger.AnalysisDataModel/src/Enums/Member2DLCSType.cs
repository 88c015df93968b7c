/*
 * Ways to set a 2D member's local axes; UserUDEF is 0, while UserDefined is a separate value, 6.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Member2DLCSType
    {
        UserUDEF,
        EulerAnglesRotZY,
        TwoDimMemberLCSTypeX,
        TwoDimMemberLCSTypeZ,
        TwoDimMemberLCSTypeY,
        z_axis_first_edge,
        UserDefined
    }
}
