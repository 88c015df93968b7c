/*
 * Shows the quasi-permanent compressive stress limit used for the creep check as σ* = kc · fcm.
 * The limit comes from the eConcrete_9_1_4_qpStressCreep result line, and fcm comes from the EC23
 * concrete material of the line's component.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23NonLinCreepEquation : HtmlEquation
    {
        public StressLimEC23NonLinCreepEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                Results.StressLimitationResultVM stressLimitationResultVM,
                                DocumentSettings documentSettings,
                                Variables variables)
            : base(documentSettings, variables)
        {


            // Takes the first line of this check. Without one, nothing is added.
            Results.StressLimitationResultsLineEC23VM resultLine = stressLimitationResultVM.ResultTable.Find(x => x is Results.StressLimitationResultsLineEC23VM && (x as Results.StressLimitationResultsLineEC23VM).CheckType == Results.EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep) as Results.StressLimitationResultsLineEC23VM;
            if (resultLine == null)
                return;

            // The component and its EC23 concrete material must both resolve, or the block is left
            // empty.
            CrossSectionComponentVM compVM = reinforcedCrossSectionVM.Components.Find(c => c.Id == resultLine.IdCompoment);
            if (compVM == null)
                return;
            ConcreteMaterialEc23Vm concMat = compVM.Material as ConcreteMaterialEc23Vm;
            if (concMat == null)
                return;


            // kc is back-calculated as Sigma_lim / -Fcm, and fcm is shown negated, so the product
            // returns Sigma_lim. For example, Sigma_lim = -17.1 and Fcm = 38 give kc = 0.45 and
            // 0.45 · -38.
            var svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaStar), resultLine.Sigma_lim), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.kcCreep), resultLine.Sigma_lim / -concMat.Fcm), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcm), -concMat.Fcm)), UnitSystem.NONE);
            AddEquation(svgEq);
            AddReference("", "9.1 (4)");



        }

    }
}
