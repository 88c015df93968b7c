/*
 * Shows the DIN 7.2 (6) tendon stress limit as sigma_lim0 = min(0.9 · Fp01k, 0.8 · Fpk). The left
 * value comes from the first DIN result line, and the characteristic strengths come from that
 * line's tendon material.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class DIN_7_2_106_Equation : HtmlEquation
    {
        public DIN_7_2_106_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultVM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Only the first line of type StressLimitationResultsLineEC_DIN_VM is used; without
            // one nothing is rendered.
            var stressLimitationLineResult = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineEC_DIN_VM) as StressLimitationResultsLineEC_DIN_VM;
            if (stressLimitationLineResult == null) return;
            // The tendon is looked up by both the component id and the owner id of the line; a
            // missing tendon or a material other than TendonMaterialEcVm ends the constructor with
            // nothing added.
            var component = reinforcedCrossSectionVM.GetTendonVM(stressLimitationLineResult.IdCompoment, stressLimitationLineResult.OwnerId);
            if (component == null) return;

            var materialVM = component.Material as TendonMaterialEcVm;

            if (materialVM == null) return;

            // The left side is the stored Sigma_lim, not recomputed; e.g. Fp01k = 1500 and Fpk =
            // 1770 give terms 1350 and 1416, so the minimum shown is 1350.
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_lim0), stressLimitationLineResult.Sigma_lim),
                new DocumentLaTeXMin(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.one), 0.9D, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), materialVM.Fp01k)), 
                new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.one), 0.8D, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), materialVM.Fpk))));

            AddEquation(equation);

            AddReference("DIN 1-1", "7.2 (6)");
        }
    }
}
