using IxveTix;
namespace MelnoVex.Document.Checks
{
    internal class DeltaFReinfEquationAASHTO : HtmlEquation
    {
        public DeltaFReinfEquationAASHTO(Results.FatigueComponentResultsAASHTOVM component, ReinforcedCrossSectionVM reinforcedCrossSectionVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            //Look for reienforcement layer from component
            var layer = reinforcedCrossSectionVM.ReinforcementLayers.Find(i => i.Id == component.Id && i.OwnerId == component.OwnerId);
            // A missing layer leaves the equation list empty. A matched layer must carry a
            // ReinforcementMaterialAashtoVm material, since its Fy feeds both lines.
            if (layer != null)
            {
                // Builds 26 - 22·Fmin/Fy. For example, Fmin = 10 and Fy = 60 give 26 - 220/60 = 26
                // - 3.667 = 22.33.
                var documentLaTeXMinus1 = new DocumentLaTeXMinus(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTS), 26),
                    new DocumentLaTeXDivide(
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTS), 22),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.FATIGUE_FREINF_MIN), component.Fmin)),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), (layer.Material as ReinforcementMaterialAashtoVm).Fy)));

                var equation1 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable._P_REINFORCEMENT_STRESS_RANGE), component.Sigma_lim), documentLaTeXMinus1, UnitSystem.IMPERIAL);
                AddEquation(equation1);

                //Sigma_Lim si MPA =KSI * 6.89

                var documentLaTeXMinus2 = new DocumentLaTeXMinus(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTS), 26),
                    new DocumentLaTeXDivide(
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTS), 22),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.FATIGUE_FREINF_MIN), component.Fmin)),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), (layer.Material as ReinforcementMaterialAashtoVm).Fy)));

                // The metric line uses the same terms in a separately built tree, wraps them in
                // parentheses and scales them by 6.89, so the example above shows as 6.89·(22.33)
                // ≈ 153.9.
                var unityOperation2 = new DocumentLaTeXTimes(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTS), 6.89, 2),
                    new DocumentLaTeXparen(documentLaTeXMinus2));

                var equation2 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable._P_REINFORCEMENT_STRESS_RANGE), component.Sigma_lim), unityOperation2, UnitSystem.METRIC);
                AddEquation(equation2);

                AddReference("5.5.3.2-1");
            }
        }
    }
}
