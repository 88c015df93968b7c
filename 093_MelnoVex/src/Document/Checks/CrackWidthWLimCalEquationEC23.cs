/*
 * Renders Wcal_lim for the first crack-width result, choosing the form from which of WLim9_1 and
 * WLim9_2 are defined (not NaN). The value shown on the left is the stored Wcal_lim in each case;
 * the right side only explains it. When both limits are NaN, or the list is empty, no equation is
 * added.
 */
using System;
using System.Linq;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class CrackWidthWLimCalEquationEC23 : HtmlEquation
    {
        public CrackWidthWLimCalEquationEC23(CrackWidthResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables, bool isPrestressed) : base(documentSettings, variables)
        {
            if (!crackWidthResultVM.CrackWidthOneResultEC23.Any())
                return;

            CrackWidthOneResultEC23VM crackWidthOneResultVM = crackWidthResultVM.CrackWidthOneResultEC23[0];

            // With both limits present the display is min(WLim9_1, Ksurf × WLim9_2in), where
            // WLim9_2in is WLim9_2 divided back by Ksurf so the product equals WLim9_2: WLim9_2
            // 0.3 and Ksurf 1.2 show 1.2 × 0.25.
            if (!Double.IsNaN(crackWidthOneResultVM.WLim9_1) && !Double.IsNaN(crackWidthOneResultVM.WLim9_2))
            {
                DocumentEquationInLine eq = new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Wcal_lim),
                        crackWidthOneResultVM.Wcal_lim),
                        new DocumentLaTeXMin(
                                 new DocumentDoubleValue(variables.Variable(EnumVariable.WLim9_1), crackWidthOneResultVM.WLim9_1),
                                 new DocumentLaTeXTimes(
                                     new DocumentDoubleValue(variables.Variable(EnumVariable.Ksurf), crackWidthOneResultVM.Ksurf),
                                     new DocumentDoubleValue(variables.Variable(EnumVariable.WLim9_2in), crackWidthOneResultVM.WLim9_2 / crackWidthOneResultVM.Ksurf))), UnitSystem.NONE);
                AddEquation(eq);
            }
            else if (!Double.IsNaN(crackWidthOneResultVM.WLim9_1))
            {
                DocumentEquationInLine eq = new DocumentEquationOnlyResult(new DocumentDoubleValue(Variables.Variable(EnumVariable.Wcal_lim), crackWidthOneResultVM.Wcal_lim),
                     new DocumentDoubleValue(variables.Variable(EnumVariable.WLim9_1), crackWidthOneResultVM.WLim9_1), UnitSystem.NONE);
                AddEquation(eq);
            }
            else if (!Double.IsNaN(crackWidthOneResultVM.WLim9_2))
            {
                DocumentEquationInLine eq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Wcal_lim), crackWidthOneResultVM.Wcal_lim),
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(variables.Variable(EnumVariable.Ksurf), crackWidthOneResultVM.Ksurf),
                        new DocumentDoubleValue(variables.Variable(EnumVariable.WLim9_2in), crackWidthOneResultVM.WLim9_2 / crackWidthOneResultVM.Ksurf)), UnitSystem.NONE);
                AddEquation(eq);

            }
        }
    }
}
