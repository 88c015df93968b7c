/*
 * Displays the condition Lb/L ≤ 70/(D/L)^e for the simplified lateral stability check. Lb is
 * DistanceTorsRestraints, and the exponent e on D/L is given by the integer pair 1, 3.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LateralStabilitySupportInequation : HtmlEquation
    {
        public LateralStabilitySupportInequation(LateralStabilityECVM resultVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Width appears twice, as L under Lb on the left and as L inside the bracketed ratio,
            // so both sides draw on the same SimplifiedCheckVM values.
            var equationSI = new DocumentInequationInLine(
                            new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Lb), resultVM.SimplifiedCheckVM.DistanceTorsRestraints),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.L), resultVM.SimplifiedCheckVM.Width)),
                            new DocumentLaTeXLessThanOrEqualTo(),
                            new DocumentLaTeXfraction(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.k_Constant), 70, 1),
                                new DocumentLaTeXPowerIntInt(
                                    new DocumentLaTeXparen(
                                        new DocumentLaTeXDivide(
                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.D), resultVM.SimplifiedCheckVM.Height),
                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.L), resultVM.SimplifiedCheckVM.Width))),
                                    1, 3
                                    )),
                            UnitSystem.NONE);
            AddEquation(equationSI);

            // This carries the same reference strings as the D/L inequation.
            AddReference("1-1", "5.9 (3)");
        }
    }
}
