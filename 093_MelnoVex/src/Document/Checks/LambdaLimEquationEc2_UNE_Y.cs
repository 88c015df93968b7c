/*
 * Fixes the direction to Y for LambdaLimEquationEc2_UNE and takes the main-axis flag from the
 * result itself, so callers pass only the result, settings and variables.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class LambdaLimEquationEc2_UNE_Y : LambdaLimEquationEc2_UNE
    {
        public LambdaLimEquationEc2_UNE_Y(SecondOrderEffectResultECVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, secondOrderEffectResultVM.CalculationInMainAxis, documentSettings, variables)
        {
        }
    }
}
