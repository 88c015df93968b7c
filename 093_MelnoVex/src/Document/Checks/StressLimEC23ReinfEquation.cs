/*
 * Shows the reinforcement stress limit as σs = k · fyk. The limit comes from the eReinf_table_9_1
 * result line, and fyk comes from the EC reinforcement material resolved by the line's component
 * and owner ids.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23ReinfEquation : HtmlEquation
    {
        public StressLimEC23ReinfEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                        Results.StressLimitationResultVM stressLimitationResultVM,
                                        DocumentSettings documentSettings,
                                        Variables variables)
            : base(documentSettings, variables)
        {

            // Only the first line of this check is used. If there is none, nothing is added.
            Results.StressLimitationResultsLineEC23VM resultLine = stressLimitationResultVM.ResultTable.Find(x => x is Results.StressLimitationResultsLineEC23VM && (x as Results.StressLimitationResultsLineEC23VM).CheckType == Results.EStressLimitCheckTypeEC23.eReinf_table_9_1) as Results.StressLimitationResultsLineEC23VM;
            if (resultLine == null)
                return;
            // GetReinfMaterial's result must be the EC reinforcement type; any other material type
            // skips the equation.
            ReinforcementMaterialEcVM reinfMat = reinforcedCrossSectionVM.GetReinfMaterial(resultLine.IdCompoment, resultLine.OwnerId) as ReinforcementMaterialEcVM;
            if (reinfMat == null)
                return;
            // k is derived from the stored limit instead of being read from the line. For example,
            // 400 / 500 = 0.8. A zero Fyk makes k infinite or NaN.
            double k = resultLine.Sigma_lim / reinfMat.Fyk;

            // The product k · fyk reproduces the stored Sigma_lim shown on the left.
            var svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS), resultLine.Sigma_lim), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kfyk), k), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), reinfMat.Fyk)), UnitSystem.NONE);
            AddEquation(svgEq);
            AddReference("", "9.2.1 (6)");


        }

    }
}
