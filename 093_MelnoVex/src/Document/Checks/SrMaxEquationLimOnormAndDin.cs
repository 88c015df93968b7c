/*
 * Shows the crack spacing limit as Sr_max_lim = (SigmaS · Fieq) / (3.6 · Fct_eff). It cites
 * whichever reference tuple the caller passes in. For example, SigmaS = 200, Fieq = 16 and Fct_eff
 * = 2.9 give 3200 / 10.44 ≈ 306.5. The shown Sr_max_lim is read from the result, not computed
 * here.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    public class SrMaxEquationLimOnormAndDin : HtmlEquation
    {
        public SrMaxEquationLimOnormAndDin(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables, Tuple<string, string> references) : base(documentSettings, variables)
        {
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Sr_max_lim), crackWidthResultVM.Sr_max_lim),
                                      new DocumentLaTeXfraction(
                                          new DocumentLaTeXTimes(
                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS), crackWidthResultVM.SigmaS),
                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.Fieq), crackWidthResultVM.Fieq)),
                                          new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), 3.6, (int)Constants.OneDigit),
                                          new DocumentDoubleValue(Variables.Variable(EnumVariable.Fct_eff), crackWidthResultVM.Fct_eff))
                                         ),
                                      UnitSystem.NONE);


            AddEquation(documentEquationInLine);

            // Both items of the tuple are used as given. The tuple is dereferenced directly, so it
            // must not be null.
            AddReference(references.Item1, references.Item2);
        }


    }
}
