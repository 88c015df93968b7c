/*
 * Renders the limiting slenderness equation. It chooses the right side from the result's n value
 * and shows the stored DirY limit on the left.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class LambdaLimEquationEc2_DIN : HtmlEquation
    {
        public LambdaLimEquationEc2_DIN(SecondOrderEffectResultECVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            IDocumentValue mainVal = null;
            // With n at or above 0.41 (tolerance 1e-6), the right side is the constant 25. Below
            // it, the right side is 16/√n; for example, n = 0.16 renders 16/√0.16, which evaluates
            // to 40.
            if (MelnoVex.Numeric.IsMoreOrEqual(secondOrderEffectResultVM.SecondOrder_n, 0.41,0.000001))
            {
                mainVal = new DocumentConstantValue(Variables.Variable(EnumVariable.Constant),
                25, 0);
            }
            else
            {
                mainVal = new DocumentLaTeXDivide(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant),
                16, 0), new DocumentLaTeXSqrt(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffect_SecondOrder_n), secondOrderEffectResultVM.SecondOrder_n)));
            }
            // The left value always comes from DirY, whichever direction is being checked.
            double lambdalim = secondOrderEffectResultVM.DirY.Lambda_lim;
            DocumentEquationInLine mainEq = new DocumentEquationInLine(
           new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffectDIN_LambdaLim_1), lambdalim),
           mainVal
           );

            AddEquation(mainEq);

            AddReference("DIN 1-1", "5.8.3.1 (1)");
        }
    }
}
