/*
 * Ec variant of E0Equation. It supplies the part "1-1", clause "6.1 (4)" reference and wraps the
 * force-eccentricity formula it is given in lower bounds.
 */
using MelnoVex.Results;


namespace MelnoVex.Document.Checks
{
    public class E0EquationEc : E0Equation
    {

        public E0EquationEc(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        protected override void AddE0Reference()
        {
            AddReference("1-1", "6.1 (4)");
        }

        /// <summary>
        /// Shows max(force formula, max(h/30, 0.02)) with h taken from the direction's CssHeight.
        /// The 0.02 is a fixed value shown under the TypicalDimensionOfOneSideSection symbol.
        /// Example: h = 3.0 gives max(0.1, 0.02) = 0.1 as the floor.
        /// </summary>
        protected override IDocumentValue GetFormula(IDocumentValue forceEccFormula, SecondOrderEffectResultDirectionVM directionVM)
        {
            var iddocValue =
            new DocumentLaTeXMax(
                forceEccFormula,
                new DocumentLaTeXMax(
                     new DocumentLaTeXDivide(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.ColumnHeigth), directionVM.CssHeight),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 30, 0)
                        ),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.TypicalDimensionOfOneSideSection), 0.02)
                    )
                );
            
            return iddocValue;
        }
    }
}
