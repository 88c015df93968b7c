/*
 * Shows one side of the bound 0.5 ≤ λy/λz ≤ 2 on the ratio of the Lambda values of DirY and DirZ,
 * chosen by minValue, and adds the reference label "7.4.4 (4)".
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Formula_7_29 : HtmlEquation
    {
        public Formula_7_29(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, bool minValue, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Without a BiaxialCheckVM nothing is added, not even the reference, so the equation
            // stays empty.
            if (secondOrderEffectResultVM.BiaxialCheckVM == null)
            {
                return;
            }

            SecondOrderEffectResultDirectionVM dir1 = secondOrderEffectResultVM.DirY;
            SecondOrderEffectResultDirectionVM dir2 = secondOrderEffectResultVM.DirZ;

            EnumVariable lambda1Enum = EnumVariable.Lambday;
            EnumVariable lambda2Enum = EnumVariable.Lambdaz;
            // Only the display of the ratio is built. The quotient is not evaluated here, and the
            // printed inequation is not tested against the numbers.
            DocumentLaTeXDivide lambdaEquation = new DocumentLaTeXDivide(
                new DocumentDoubleValue(this.Variables.Variable(lambda1Enum), dir1.Lambda),
                new DocumentDoubleValue(this.Variables.Variable(lambda2Enum), dir2.Lambda));


            // When minValue is true the lower bound 0.5 ≤ λy/λz is shown; when false, the upper
            // bound λy/λz ≤ 2.
            if (minValue)
            {
                var equation = new DocumentInequationInLine(new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 0.5, 1),
                    new DocumentLaTeXLessThanOrEqualTo(), lambdaEquation);
                this.AddEquation(equation);
            }
            else
            {
                var equation = new DocumentInequationInLine(lambdaEquation, new DocumentLaTeXLessThanOrEqualTo(), new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 2, 0));
                this.AddEquation(equation);
            }

            this.AddReference("", "7.4.4 (4)");
        }
    }
}
