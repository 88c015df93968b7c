/*
 * Shows λw between 15 and 25 through the shared Present helper, only for λw above 15 and up to 25.
 * The value 15 itself belongs to LambdaWLess15EquationAASHTO.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class LambdaWMore15Less25EquationAASHTO : LambdaWMoreMinLessMaxEquationAASHTO
    {
        public LambdaWMore15Less25EquationAASHTO(double lambda,
            DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            if (Numeric.IsLessOrEqual(lambda, 15) || Numeric.IsMore(lambda, 25))
                return;
            Present(lambda, 15, 25);
        }
    }
}
