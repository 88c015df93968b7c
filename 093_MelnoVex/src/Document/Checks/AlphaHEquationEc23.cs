/*
 * Shows the EC23 form alpha_h = max(0.4, min(2/√h, 1)) with h taken from TotalColumnHeight and the
 * left side from the stored Alphah. It then adds a single reference with an empty part string.
 */
using MelnoVex;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AlphaHEquationEc23 : HtmlEquation
    {

        /// <summary>
        /// Konstruktor: alpha_h
        /// </summary>
        public AlphaHEquationEc23(Results.SecondOrderEffectResultEC23VM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var docValTwoConstant = new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 2, 0);
            var docTotHeightSqrt = new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Length), secondOrderEffectResultECVM.TotalColumnHeight));
            var docValOneConstant = new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 1, 0);
            var docVal04Constant = new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 0.4, 1);

            // The outer max sets a lower bound: h = 36 gives 2/6 ≈ 0.333, which is shown against
            // 0.4, so 0.4 governs. h = 9 gives 0.667, which lies between the bounds. Unlike the Ec
            // class, this one reads the height from TotalColumnHeight instead of MemberLength and
            // adds the 0.4 floor.
            var documentEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaH), secondOrderEffectResultECVM.Alphah),
                new DocumentLaTeXMax(docVal04Constant, new DocumentLaTeXMin(
                    new DocumentLaTeXDivide(
                        docValTwoConstant,
                        docTotHeightSqrt),
                    docValOneConstant
                )),
                UnitSystem.NONE);
            AddEquation(documentEquation);
            AddReference("", "7.2.1.2 (2)");

        }
    }
}
