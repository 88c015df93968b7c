/*
 * Shows the strict inequality λw > 35 when λw exceeds 35. This completes the λw classes: zero,
 * non-zero up to 15, (15, 25], (25, 35] and above 35.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class LambdaWMore35EquationAASHTO : HtmlEquation
    {
        public LambdaWMore35EquationAASHTO(double lambda,
            DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            // 35 itself returns empty here, since the 25–35 class includes it.
            if (Numeric.IsLessOrEqual(lambda, 35))
                return;

            var docLambdaInequation = new DocumentInequationInLine(new DocumentDoubleValue(
                Variables.Variable(EnumVariable.LambdaW),
                lambda), new DocumentLaTeXGreater(), new DocumentConstantValue(
                Variables.Variable(EnumVariable.Coeffecient),
                35));
            AddEquation(docLambdaInequation);
        }
    }
}
