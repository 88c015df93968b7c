/*
 * Displays the condition D/L ≤ 3.5 for the simplified lateral stability check, taking
 * SimplifiedCheckVM Height as D and Width as L. It uses no unit system and attaches a reference.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LateralStabilityCssInequation : HtmlEquation
    {
        public LateralStabilityCssInequation(LateralStabilityECVM resultVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The values are only displayed here and nothing compares them. Example: Height 700
            // and Width 200 give 3.5, which sits exactly on the limit.
            var equationSI = new DocumentInequationInLine(
                          new DocumentLaTeXfraction(
                              new DocumentDoubleValue(Variables.Variable(EnumVariable.D), resultVM.SimplifiedCheckVM.Height),
                              new DocumentDoubleValue(Variables.Variable(EnumVariable.L), resultVM.SimplifiedCheckVM.Width)),
                          new DocumentLaTeXLessThanOrEqualTo(),
                          new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 3.5, 1),
                          UnitSystem.NONE);
            AddEquation(equationSI);

            AddReference("1-1", "5.9 (3)");
        }
    }
}
