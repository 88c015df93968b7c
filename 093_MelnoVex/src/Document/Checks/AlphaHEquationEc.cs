/*
 * Shows alpha_h = min(2/√l, 1) with l taken from MemberLength and the left side from the stored
 * Alphah. It then adds one of two references, chosen by IsCode1992_2.
 */
using MelnoVex;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AlphaHEquationEc : HtmlEquation
    {

        /// <summary>
        /// Konstruktor: alpha_h
        /// </summary>
        public AlphaHEquationEc(Results.SecondOrderEffectResultECVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var docValTwoConstant = new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 2, 0);
            var docTotHeightSqrt = new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Length), secondOrderEffectResultECVM.MemberLength));
            var docValOneConstant = new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 1, 0);
            // Example: l = 9 gives 2/3 ≈ 0.667, and l = 4 gives 2/2 = 1. Any l below 4 is capped
            // at 1 by the min.
            var documentEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaH), secondOrderEffectResultECVM.Alphah),
                new DocumentLaTeXMin(
                    new DocumentLaTeXDivide(
                        docValTwoConstant,
                        docTotHeightSqrt),
                    docValOneConstant
                ),
                UnitSystem.NONE);
            AddEquation(documentEquation);

            // When the flag is set, the reference uses part "2" with clause "5.1 (105)"; otherwise
            // it uses part "1-1" with "5.1 (5)". Either reference is added after the equation.
            if (secondOrderEffectResultECVM.IsCode1992_2)
            {
                AddReference("2", "5.1 (105)");
            }
            else
            {
                AddReference("1-1", "5.1 (5)");
            }
        }
    }
}
