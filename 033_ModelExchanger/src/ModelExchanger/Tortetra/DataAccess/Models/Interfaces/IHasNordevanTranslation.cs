/*
 * Translational restraint along X, Y and Z, each a ConstraintType with a stiffness;
 * NordevanStructuralLineConnectionBase supplies these members for its subclasses.
 */
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    public interface IHasNordevanTranslation
    {
        ConstraintType TranslationXType { get; set; }
        double TranslationXStiffness { get; set; }
        ConstraintType TranslationYType { get; set; }
        double TranslationYStiffness { get; set; }
        ConstraintType TranslationZType { get; set; }
        double TranslationZStiffness { get; set; }
    }
}
