/*
 * Fixes the direction to Z for LambdaLimEquationEc2_UNE and takes the main-axis flag from the
 * result itself, so callers pass only the result, settings and variables.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class LambdaLimEquationEc2_UNE_Z : LambdaLimEquationEc2_UNE
    {
        public LambdaLimEquationEc2_UNE_Z(SecondOrderEffectResultECVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, secondOrderEffectResultVM.CalculationInMainAxis, documentSettings, variables)
        {
        }
    }
}
