using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EC_5_10_3_2_Equation : HtmlEquation
    {
        public EC_5_10_3_2_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultsLineEC_MaxPrestressForce_VM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            //connect equation
            PresentEquation(reinforcedCrossSectionVM, stressLimitationResultVM);
        }

        private void PresentEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultsLineEC_MaxPrestressForce_VM stressLimitationResultVM)
        {
            // A null result line, a missing tendon or a material other than TendonMaterialEcVm
            // each returns before any equation or reference is added.
            if (stressLimitationResultVM == null) return;

            var component = reinforcedCrossSectionVM.GetTendonVM(stressLimitationResultVM.IdCompoment, stressLimitationResultVM.OwnerId);
            if (component == null) return;

            var materialVM = component.Material as TendonMaterialEcVm;

            if (materialVM == null) return;
            // A tendon without an area is displayed with A_p = 0 rather than skipped.
            double area = component.Area.HasValue ? component.Area.Value : 0;


            // Example of the minimum term: k7 = 0.75, Fpk = 1860 and k8 = 0.85, Fp01k = 1640 give
            // 1395 and 1394, so 1394 is used.
            DocumentLaTeXfraction formula = new DocumentLaTeXfraction(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaP), stressLimitationResultVM.Sigma),
                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), area),
                        new DocumentLaTeXMin(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k7), stressLimitationResultVM.K7SetupValue), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), materialVM.Fpk)),
                        new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k8), stressLimitationResultVM.K8SetupValue), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), materialVM.Fp01k)))));
            IDocumentValue doc = formula;
            // Only when the base's equation unit system is NONE is the fraction multiplied by a
            // displayed constant "10"; in every other unit system the fraction is used as it is.
            if (_equationUnitSystem == IxveTix.UnitSystem.NONE)
            {
                doc = new DocumentLaTeXTimes(formula, new DocumentKConstantValue(Variables.Variable(EnumVariable.one), "10", true));

            }
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.UC), stressLimitationResultVM.UC),
                AppendPercentageFactor(Variables, doc));

            AddEquation(equation);

            AddReference("1-1", "5.10.3 (2)");
        }
    }
}
