/*
 * Shows the utilisation Ut of the simplified lateral stability check as a single value taken from
 * CheckValue, with no formula and no unit system.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LateralStabilityUtEquation : HtmlEquation
    {
        public LateralStabilityUtEquation(LateralStabilityECVM lateralStabilityVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var equation = new DocumentExpressValue(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ut), lateralStabilityVM.SimplifiedCheckVM.CheckValue),
                UnitSystem.NONE);
            AddEquation(equation);
        }
    }
}
