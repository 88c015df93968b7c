/*
 * Rotational restraint about X, Y and Z, each a ConstraintType with a stiffness;
 * NordevanStructuralLineConnectionBase supplies these members for its subclasses.
 */
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    public interface IHasNordevanRotation
    {
        ConstraintType RotationXType { get; set; }
        double RotationXStiffness { get; set; }
        ConstraintType RotationYType { get; set; }
        double RotationYStiffness { get; set; }
        ConstraintType RotationZType { get; set; }
        double RotationZStiffness { get; set; }
    }
}
