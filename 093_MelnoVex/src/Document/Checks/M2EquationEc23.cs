/*
 * Supplies the absolute-value variant of the M2 equation: NEd is shown inside an abs sign, M2 as
 * its absolute value and e2 as stored. The constructor builds the equations at once through the
 * base CreateEquation.
 */
using System;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation that calculates M2 based on abs(M2) = abs(NEd)*e2
    /// </summary>
    public class M2EquationEc23 : M2Equation
    {
        public M2EquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultECVM, direction);
        }

        protected override void AddReference()
        {
            AddReference(string.Empty, "O.7.2 (3)");
        }

        protected override double GetE2Value(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM)
        {
            return secondOrderEffectResultDirectionVM.E2;
        }

        protected override IDocumentValue GetNedDocumentValue(double nEd)
        {
            // Both the bars and the value carry the magnitude; for example, nEd = -500 is shown as
            // |NEd| with the value 500.
            return new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), Math.Abs(nEd)));
        }

        protected override IDocumentValue GetM2DocumentValue(double m2, EnumVariable m2Enum)
        {
            // Only the product equations use this. The zero-e2 branch of the base shows M2 with
            // its stored sign.
            return new DocumentDoubleValue(Variables.Variable(m2Enum), Math.Abs(m2));
        }
    }
}
