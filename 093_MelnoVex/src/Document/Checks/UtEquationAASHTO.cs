/*
 * Builds the AASHTO torsion utilisation line: the absolute Tu divided by Tr, passed through
 * AppendPercentageFactor. It sets that equal to the view model's U.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class UtEquationAASHTO : HtmlEquation
    {
        public UtEquationAASHTO(TorsionResultAASHTOVM torsionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Unlike the Eurocode variant, the denominator is always Tr, with no branch on a
            // combined-check flag. For example, Tu −45 and Tr 90 show |−45| / 90, which is 0.5
            // before the percentage step.
            var documentEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.utorsion),
                                                                                        torsionResultVM.U),
                                                                    AppendPercentageFactor(variables, 
                                                                                            new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tu),
                                                                                                                                               torsionResultVM.Tu)),
                                                                                                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Tr_sw),
                                                                                                                                            torsionResultVM.Tr))), UnitSystem.NONE);
            AddEquation(documentEquationInLine);
        }
    }
}
