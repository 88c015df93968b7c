/*
 * Shows the stored concrete modulus Ec* for a caller-chosen EC check type, as a single value with
 * no formula. It uses the first result line of that type, and shows nothing when no line exists or
 * its modulus is NaN or zero.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23EcmEquation : HtmlEquation
    {
        public StressLimEC23EcmEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                    Results.StressLimitationResultVM stressLimitationResultVM,
                                    DocumentSettings documentSettings,
                                    Variables variables,
                                    EStressLimitCheckTypeEC23 checkType)
            : base(documentSettings, variables)
        {

            // Only the first line with the given checkType is considered.
            Results.StressLimitationResultsLineEC23VM resultLine = stressLimitationResultVM.ResultTable.Find(x => x is Results.StressLimitationResultsLineEC23VM && (x as Results.StressLimitationResultsLineEC23VM).CheckType == checkType) as Results.StressLimitationResultsLineEC23VM;
            if (resultLine == null)
                return;
            // A NaN or zero modulus (tolerance 1e-6) skips the value.
            if (double.IsNaN(resultLine.Emod) || Numeric.IsZero(resultLine.Emod, 1e-06))
                return;

            // ExpressValue prints only the name and value. No reference is added here.
            var svgEq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ecstar), resultLine.Emod), UnitSystem.NONE);
            AddEquation(svgEq);
        }
    }
}
