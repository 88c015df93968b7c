/*
 * Base for the display of B from the result's Omega, either as B = √(1 + 2ω) or as the bare value
 * of B. Subclasses call one of the two builders and supply AddReference, which each builder calls
 * right after adding its equation.
 */
using IxveTix;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public abstract class BEquation : HtmlEquation
    {
        protected abstract void AddReference();
        protected BEquation(MelnoVex.Document.DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Builds the square root of 1 + 2·ω with the stored B on the left. Example: ω = 0.4 gives
        /// √1.8 ≈ 1.342.
        /// </summary>
        protected void AddEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            IDocumentValue iddocValue = new DocumentLaTeXPlus(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 1, 0),
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 2, 0),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Omega), secondOrderEffectResultVM.Omega)
                        )
                    );
            var documentEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.B), secondOrderEffectResultVM.B),
                new DocumentLaTeXSqrt(
                    iddocValue
                    ),
                    UnitSystem.NONE);
            AddEquation(documentEquation);
            AddReference();
        }

        /// <summary>
        /// Shows only the symbol and value of B, with no unit and no ω formula, followed by the
        /// subclass reference.
        /// </summary>
        protected void AddEquationNoReinf(Results.SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
           var documentEquation = new DocumentExpressValue(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.B), secondOrderEffectResultVM.B),
                UnitSystem.NONE
            );
            AddEquation(documentEquation);
            AddReference();
        }
    }
}
