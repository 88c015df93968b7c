/*
 * Shows the concrete stress limit as sigma_c_lim = 0.85 · fck_05, using values taken from the
 * result's ConcreteStressCheckData, and cites clause "7.3.1 (105)" under "DIN 2". For example,
 * fck_05 = 30 displays a limit of 25.5. The limit value itself is read from the result, not
 * computed here.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class PermissibleLimitStressEquation : HtmlEquation
    {
        public PermissibleLimitStressEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.SIGC_LIM), crackWidthResultVM.ConcreteStressCheckData.Sigma_c_lim),
                                      new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), 0.85, 2),
                                                             new DocumentDoubleValue(Variables.Variable(EnumVariable.FCK_005), crackWidthResultVM.ConcreteStressCheckData.fck_05)),
                                      UnitSystem.NONE);

            AddEquation(documentEquationInLine);

            AddReference("DIN 2", " 7.3.1 (105)");
        }
    }
}
