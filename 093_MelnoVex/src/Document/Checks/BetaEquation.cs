/*
 * Base for the beta display, beta = 0.35 + fck/200 − λ/150, for one direction of a second-order
 * result. The subclass picks the beta symbol and supplies the reference. This class picks the λ
 * symbol, reads Fck from the result and Beta and Lambda from DirY or DirZ, and calls AddReference
 * after adding the equation.
 */
using MelnoVex;
using MelnoVex.Document;
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public abstract class BetaEquation : HtmlEquation
    {
        protected abstract void AddReference();
        protected BetaEquation(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        protected void CreateEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, EnumVariable betaEnum)
        {

            // Any direction other than Y reads DirZ.
            var directionVM = (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
            var fck = secondOrderEffectResultVM.Fck;
            bool calcInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            EnumVariable lambdaEnum = EnumVariable.LambdaNeaH;
            if (calcInMainAxis == true)
            {
                // The negated test still maps Y to LambdaNeaHAxisY and Z to LambdaNeaHAxisZ.
                // Outside main-axis mode, only Z switches to LambdaZNeaH, and Y keeps the default.
                lambdaEnum = !(direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? EnumVariable.LambdaNeaHAxisZ : EnumVariable.LambdaNeaHAxisY;
            }
            else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                lambdaEnum = EnumVariable.LambdaZNeaH;
            }


            // The right side is built as 0.35 + (fck/200 − λ/150). Example: fck = 30 and λ = 60
            // give 0.35 + 0.15 − 0.40 = 0.10. The left side is the stored Beta, not this sum.
            var documentEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(betaEnum), directionVM.Beta),
                new DocumentLaTeXPlus(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 0.35, 2),
                    new DocumentLaTeXMinus(
                        new DocumentLaTeXDivide(
                              new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), fck),
                              new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 200, 0)
                            ),
                        new DocumentLaTeXDivide(
                            new DocumentDoubleValue(Variables.Variable(lambdaEnum), directionVM.Lambda),
                            new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 150, 0)
                            )
                        )
                    ),
                    UnitSystem.NONE);
            AddEquation(documentEquation);
            AddReference();
        }
    }
}
