/*
 * Shows λw between 25 and 35 through Present, only for λw above 25 and up to 35. This places 25 in
 * the 15–25 class and 35 in this one.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class LambdaWMore25Less35EquationAASHTO : LambdaWMoreMinLessMaxEquationAASHTO
    {
        public LambdaWMore25Less35EquationAASHTO(double lambda,
            DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            if (Numeric.IsLessOrEqual(lambda, 25) || Numeric.IsMore(lambda, 35))
                return;
            Present(lambda, 25, 35);
        }
    }
}
