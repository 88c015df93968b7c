/*
 * Shows λw on its own, and only when it is zero. Each non-zero λw is taken by one of the range
 * classes instead.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class LambdaWZeroEquationAASHTO : HtmlEquation
    {
        public LambdaWZeroEquationAASHTO(double lambda,
            DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            if (!Numeric.IsZero(lambda))
                return;

            var docLambdaW = new DocumentExpressValue(new DocumentDoubleValue(
                Variables.Variable(EnumVariable.LambdaW),
                lambda));
            AddEquation(docLambdaW);
        }
    }
}
