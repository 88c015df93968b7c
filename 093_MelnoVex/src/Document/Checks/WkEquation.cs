/*
 * Adds the crack-width equation: wk equals the spacing times the bracketed strain difference, with
 * the constant 0.001 as a third factor. A fixed reference is attached.
 */
using System;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class WkEquation : HtmlEquation
    {
        public WkEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var sr_max = crackWidthResultVM.Sr_max;
            // A positive limit caps the spacing shown: Sr_max 0.25 with a limit of 0.20 shows
            // 0.20. A limit of zero or below leaves Sr_max unchanged.
            if (crackWidthResultVM.Sr_max_lim > 0)
            {
                sr_max = Math.Min(crackWidthResultVM.Sr_max, crackWidthResultVM.Sr_max_lim);
            }
            // Wk on the left is read from the result and is not recomputed from the capped
            // spacing.
            var eq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.ewk), crackWidthResultVM.Wk),
                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.eSrMax), sr_max),
                    new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(EnumVariable.eepsilon_sm_minus_eepsilon_cm), crackWidthResultVM.Eps_sm_minus_Eps_cm))
                    , new DocumentKConstantValue(Variables.Variable(EnumVariable.eTheta), "0.001", true)));
            AddEquation(eq);
            AddReference("1-1", "7.3.3 (1)");
        }
    }
}
