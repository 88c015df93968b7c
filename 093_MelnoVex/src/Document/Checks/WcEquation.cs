/*
 * Renders the AASHTO crack width w = (fss/Es)·βs·L from the decisive calculation of a result,
 * using the values stored on that calculation.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Results;

    public class WcEquation : HtmlEquation
    {
        public WcEquation(CrackWidthResultAashtoVm crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // A decisive calculation of any other type, or a null one, fails the pattern match and
            // leaves the block empty.
            if (crackWidthResultVM.DecisiveCalculation is AashtoCrackCrackWidth aCCrackWidth)
            {
                var eq1 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.wc),
                     aCCrackWidth.W),
                    new DocumentLaTeXTimes(new DocumentLaTeXfraction(
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.fss),
                        aCCrackWidth.Fss),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Es),
                        aCCrackWidth.Es)),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Beta_s),
                        aCCrackWidth.BetaS),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.L),
                        aCCrackWidth.L)), UnitSystem.NONE);
                this.AddEquation(eq1);
            }
        }
    }
}
