/*
 * Renders the resultant effective length L0res as DirZ.L0 times a cosine node of
 * SecondOrder_AlphaMRes plus DirY.L0 times a sine node of the same angle, as one inline equation.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class L0ResEquation : HtmlEquation
    {
        public L0ResEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The main-axis flag changes only the printed symbols for the two lengths. The numbers
            // always come from DirZ.L0 and DirY.L0.
            var yEnum = secondOrderEffectResultVM.CalculationInMainAxis ? EnumVariable.L0YMainAxis : EnumVariable.L0YCssAxis;
            var zEnum = secondOrderEffectResultVM.CalculationInMainAxis ? EnumVariable.L0ZMainAxis : EnumVariable.L0ZCssAxis;

            var equat = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.L0Result), secondOrderEffectResultVM.L0res), new DocumentLaTeXPlus(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(zEnum), secondOrderEffectResultVM.DirZ.L0), new DocumentLaTeXCos(new DocumentDoubleValue(Variables.Variable(EnumVariable.SecondOrder_AlphaMRes), secondOrderEffectResultVM.SecondOrder_AlphaMRes), 2)), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(yEnum), secondOrderEffectResultVM.DirY.L0), new DocumentLaTeXSin(new DocumentDoubleValue(Variables.Variable(EnumVariable.SecondOrder_AlphaMRes), secondOrderEffectResultVM.SecondOrder_AlphaMRes), 2))));
            AddEquation(equat);
        }
    }
}
