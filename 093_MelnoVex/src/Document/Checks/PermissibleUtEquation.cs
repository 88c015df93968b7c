/*
 * Shows the concrete stress utilisation as Ut = sigma_c / sigma_c_lim, using values from the
 * result's ConcreteStressCheckData. The fraction passes through AppendPercentageFactor before it
 * is placed on the right-hand side. For example, sigma_c = 12 and sigma_c_lim = 15 make the
 * fraction 0.8. No reference is added to this block.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class PermissibleUtEquation : HtmlEquation
    {
        public PermissibleUtEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ut), crackWidthResultVM.ConcreteStressCheckData.Ut),
                                      AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                                          new DocumentDoubleValue(Variables.Variable(EnumVariable.SIGC_LOWER_CAP), crackWidthResultVM.ConcreteStressCheckData.Sigma_c),
                                          new DocumentDoubleValue(Variables.Variable(EnumVariable.SIGC_LIM), crackWidthResultVM.ConcreteStressCheckData.Sigma_c_lim)

                                          ))
                                          , UnitSystem.NONE);

            AddEquation(documentEquationInLine);

        }


    }
}
