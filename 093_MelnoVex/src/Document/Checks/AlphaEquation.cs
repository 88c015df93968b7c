/*
 * Shows the angle alpha of the resulting moment using the result's Forces.My and Forces.Mz. It
 * picks the axis-specific symbols when CalculationInMainAxis is set and the general AlphaM/AlphaMz
 * symbols otherwise, and leaves the drawing to AlphaEquationBase.CreateEquation.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AlphaEquation : AlphaEquationBase
    {
        public AlphaEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            EnumVariable myEnum = EnumVariable.AlphaM;
            EnumVariable mzEnum = EnumVariable.AlphaMz;
            bool calcInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            if (calcInMainAxis == true)
            {
                myEnum = EnumVariable.AlphaMyAxis;
                mzEnum = EnumVariable.AlphaMzAxis;
            }

            CreateEquation(secondOrderEffectResultVM, secondOrderEffectResultVM.Forces.My, secondOrderEffectResultVM.Forces.Mz, myEnum, mzEnum);
        }
    }
}
