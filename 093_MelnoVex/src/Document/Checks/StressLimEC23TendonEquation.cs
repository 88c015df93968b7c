/*
 * Shows the EC23 tendon stress limit as sigma_lim = Phi · Fpk and cites 9.2.1 (6). It uses the
 * first EC23 result line whose check type is eTendon_table_9_1 and the Fpk of that line's tendon
 * material.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23TendonEquation : HtmlEquation
    {
        public StressLimEC23TendonEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultVM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var stressLimitationLineResult = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineEC23VM && ((StressLimitationResultsLineEC23VM)x).CheckType == EStressLimitCheckTypeEC23.eTendon_table_9_1) as StressLimitationResultsLineEC23VM;
            // No matching line, tendon or EC tendon material means nothing is rendered.
            if (stressLimitationLineResult == null) return;
            var component = reinforcedCrossSectionVM.GetTendonVM(stressLimitationLineResult.IdCompoment, stressLimitationLineResult.OwnerId);
            if (component == null) return;

            var materialVM = component.Material as TendonMaterialEcVm;

            if (materialVM == null) return;
            // Phi is derived backwards from the stored limit so that the product reproduces it:
            // Sigma_lim = 1395 and Fpk = 1860 give Phi = 0.75.
            var factor = stressLimitationLineResult.Sigma_lim / materialVM.Fpk;

            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_lim), stressLimitationLineResult.Sigma_lim),
                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Phi), factor), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), materialVM.Fpk)));

            AddEquation(equation);

            AddReference("", "9.2.1 (6)");
        }
    }
}
