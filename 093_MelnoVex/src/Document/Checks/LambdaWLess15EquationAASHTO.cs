/*
 * Shows the inequality λw ≤ 15 when λw is non-zero and not above 15. A zero λw is left to
 * LambdaWZeroEquationAASHTO.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class LambdaWLess15EquationAASHTO : HtmlEquation
    {
        public LambdaWLess15EquationAASHTO(double lambda,
            DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            // A negative λw is not rejected here. λw = 12 renders 12 ≤ 15, 15 is kept, and 15.5
            // returns empty.
            if (Numeric.IsZero(lambda) || Numeric.IsMore(lambda, 15))
                return;

            var docLambdaW = new DocumentInequationInLine(new DocumentDoubleValue(
                Variables.Variable(EnumVariable.LambdaW),
                lambda), new DocumentLaTeXLessThanOrEqualTo(), new DocumentConstantValue(
                Variables.Variable(EnumVariable.Coeffecient),
                15));
            AddEquation(docLambdaW);
        }
    }
}
