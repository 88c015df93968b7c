/*
 * Shows the BS 9.5.3 (3) check value as vm.CheckValue = 0.04 / (αn · αs · ωwd), wrapped by
 * AppendPercentageFactor, whenever the detailing results contain a
 * MaxStirrupsDistanceColumnEC_BS_VM.
 */
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Document;
    using MelnoVex.Results;

    public class Ec_BS_9_5_3_3_Equation : HtmlEquation
    {
        public Ec_BS_9_5_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            MaxStirrupsDistanceColumnEC_BS_VM vm = detailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnEC_BS_VM) as MaxStirrupsDistanceColumnEC_BS_VM;
            if (vm != null)
            {
                PresentEquation(vm);
            }
        }

        private void PresentEquation(MaxStirrupsDistanceColumnEC_BS_VM vm)
        {
            // The right side only displays the inputs; the left value is taken from vm. Example:
            // αn = 0.5, αs = 0.8 and ωwd = 0.2 give a product of 0.08, and 0.04 / 0.08 = 0.5.
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.CheckValue), vm.CheckValue),
            AppendPercentageFactor(Variables,
            new DocumentLaTeXfraction(new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 0.04, 2),
            new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaN_min), vm.AlphaN),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaS_min), vm.AlphaS),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.Omega_wd), vm.Omega_wd)))));

            AddEquation(equation);
            AddReference("BS 1-1", "9.5.3 (3)");
        }
    }
}
