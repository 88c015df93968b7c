/*
 * Renders one inline equation that gives an effective length about a main axis as the sum of two
 * terms. Each term is a length multiplied by a cosine or sine node of the result's MainAxisAngle.
 * The base class receives every length together with its symbol. The two subclasses only decide
 * which direction's values go into the result, cosine and sine slots.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class L0MainAxisEquation : HtmlEquation
    {
        public L0MainAxisEquation(SecondOrderEffectResultVM secondOrderEffectResultECVM, double l0res, EnumVariable l0resEnum, double l0y, EnumVariable l0yEnum, double l0z, EnumVariable l0zEnum, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The tree is result = l0y·cos(MainAxisAngle, 2) + l0z·sin(MainAxisAngle, 2). Both
            // trig nodes read the same MainAxisAngle value, and nothing is recomputed here: l0res
            // is printed as it was passed in.
            var equat = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(l0resEnum), l0res), new DocumentLaTeXPlus(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(l0yEnum), l0y), new DocumentLaTeXCos(new DocumentDoubleValue(Variables.Variable(EnumVariable.MainAxisAngle), secondOrderEffectResultECVM.MainAxisAngle), 2)), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(l0zEnum), l0z), new DocumentLaTeXSin(new DocumentDoubleValue(Variables.Variable(EnumVariable.MainAxisAngle), secondOrderEffectResultECVM.MainAxisAngle), 2))));
            AddEquation(equat);
        }
    }

    public class L0MainAxis1Equation : L0MainAxisEquation
    {
        /// <summary>
        /// Shows DirZ.L0 as the result, labelled L0ZMainAxis. The cosine slot gets DirZ.L0CssAxis
        /// and the sine slot gets DirY.L0CssAxis, even though the base parameters are named l0y and
        /// l0z.
        /// </summary>
        public L0MainAxis1Equation(SecondOrderEffectResultVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultECVM, secondOrderEffectResultECVM.DirZ.L0, EnumVariable.L0ZMainAxis, secondOrderEffectResultECVM.DirZ.L0CssAxis, EnumVariable.L0ZCssAxis, secondOrderEffectResultECVM.DirY.L0CssAxis, EnumVariable.L0YCssAxis, documentSettings, variables)
        {
        }
    }

    public class L0MainAxis2Equation : L0MainAxisEquation
    {
        /// <summary>
        /// Mirror of the first variant: DirY.L0 is the result, DirY.L0CssAxis goes in the cosine
        /// slot and DirZ.L0CssAxis goes in the sine slot.
        /// </summary>
        public L0MainAxis2Equation(SecondOrderEffectResultVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultECVM, secondOrderEffectResultECVM.DirY.L0, EnumVariable.L0YMainAxis, secondOrderEffectResultECVM.DirY.L0CssAxis, EnumVariable.L0YCssAxis, secondOrderEffectResultECVM.DirZ.L0CssAxis, EnumVariable.L0ZCssAxis, documentSettings, variables)
        {
        }
    }
}
