/*
 * Renders the Ksurf line for the first crack-width result, choosing one of three layouts from the
 * ratio of actual cover to CMinDur plus 0.01. The ratio only picks the layout; the value shown on
 * the left is always the Ksurf stored on the result.
 */
using System;
using System.Linq;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class CrackWidthKSurfEquationEC23 : HtmlEquation
    {
        public CrackWidthKSurfEquationEC23(CrackWidthResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables, bool isPrestressed) : base(documentSettings, variables)
        {
            if (!crackWidthResultVM.CrackWidthOneResultEC23.Any() )
                return;

            CrackWidthOneResultEC23VM crackWidthOneResultVM = crackWidthResultVM.CrackWidthOneResultEC23[0];

            // A NaN WLim9_2 skips the line entirely, the same as an empty result list.
            if (Double.IsNaN(crackWidthOneResultVM.WLim9_2))
                return;

            // Example: cover 0.03 and CMinDur 0.02 give 0.03 / 0.03 = 1.0, the first branch; cover
            // 0.05 gives about 1.67, the min branch. The same ratio is rebuilt as valCc for
            // display.
            double cc = crackWidthOneResultVM.ActualCover / (0.01 + crackWidthOneResultVM.CMinDur);
            DocumentLaTeXDivide valCc = new DocumentLaTeXDivide(
                new DocumentDoubleValue(variables.Variable(EnumVariable.Cnom), crackWidthOneResultVM.ActualCover),
                new DocumentLaTeXparen(
                    new DocumentLaTeXPlus(
                        new DocumentDoubleValue(variables.Variable(EnumVariable.PlusOne), 0.01),
                        new DocumentDoubleValue(variables.Variable(EnumVariable.CMinDur), crackWidthOneResultVM.CMinDur))));
            // Between 1 and 1.5 inclusive the ratio is shown directly, with the percentage factor
            // appended.
            if (Numeric.IsMoreOrEqual(cc, 1) && Numeric.IsLessOrEqual(cc, 1.5))
            {
                DocumentEquationInLine eq = new DocumentEquationInLine(
                    new DocumentDoubleValue(variables.Variable(EnumVariable.Ksurf), crackWidthOneResultVM.Ksurf),
                    AppendPercentageFactor(variables, valCc),
                    UnitSystem.NONE);
                AddEquation(eq);
            }
            else if (Numeric.IsMore(cc, 1.5))
            {
                DocumentEquationInLine eq = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksurf), crackWidthOneResultVM.Ksurf),
                    new DocumentLaTeXMin(valCc, new DocumentConstantValue(Variables.Variable(EnumVariable.OneHalf), 1.5)),
                    UnitSystem.NONE);
                AddEquation(eq);
            }
            else if (Numeric.IsLess(cc, 1))
            {
                DocumentEquationInLine eq = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksurf), crackWidthOneResultVM.Ksurf),
                    new DocumentLaTeXMax(valCc, new DocumentConstantValue(Variables.Variable(EnumVariable.OneHalf), 1.0)),
                    UnitSystem.NONE);
                AddEquation(eq);
            }
        }
    }
}
