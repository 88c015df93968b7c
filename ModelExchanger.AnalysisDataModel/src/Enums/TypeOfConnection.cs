/*
 * Ways members connect, BasePoint (0) to Rigid (7); Hinge and Rigid are separate values.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum TypeOfConnection
    {
        BasePoint,
        ConnectedToSurface,
        CoupledByContact,
        RigidLink,
        SlabTangentialStiffness,
        Continuous,
        Hinge,
        Rigid
    }
}
