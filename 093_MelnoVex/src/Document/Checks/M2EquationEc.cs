/*
 * Supplies the signed variant of the M2 equation: NEd and M2 appear as stored, and e2 takes its
 * sign from e0. The constructor builds the equations at once through the base CreateEquation.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation that calculates M2 based on abs(M2) = e2*NEd
    /// </summary>
    public class M2EquationEc : M2Equation
    {
        public M2EquationEc(SecondOrderEffectResultECVM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultECVM, direction);
        }

        protected override void AddReference()
        {
            AddReference("1-1", "5.8.8.2 (3)");
        }

        /// <summary>
        /// E2 is passed through TakeSignFrom with the E0 of the same direction result, so the value
        /// shown can differ in sign from the stored E2 that the base uses for its zero test.
        /// </summary>
        protected override double GetE2Value(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM)
        {
            return secondOrderEffectResultDirectionVM.E2.TakeSignFrom(secondOrderEffectResultDirectionVM.E0);
        }

        protected override IDocumentValue GetNedDocumentValue(double nEd)
        {
            return new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), nEd);
        }

        protected override IDocumentValue GetM2DocumentValue(double m2, EnumVariable m2Enum)
        {
            return new DocumentDoubleValue(Variables.Variable(m2Enum), m2);
        }
    }
}
