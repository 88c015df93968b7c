using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_2_1_1_3_Equation : HtmlEquation
    {

        public Ec_9_2_1_1_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var equationVM = detailingRulesResultVM.Results.Find(c => c is MaxReinfAreaECVM) as MaxReinfAreaECVM;
            if (equationVM != null)
            {
                PresentEquation(equationVM);
            }
        }

        public Ec_9_2_1_1_3_Equation(MaxReinfAreaECVM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)

        {
            // This path calls PresentEquation without a null check, so vm must be set.
            PresentEquation(vm);
        }


        private  void PresentEquation(MaxReinfAreaECVM vm)
        {
            // For example, Areq 4000 with a coefficient of 0.04 and Ac 200000 gives 4000 / 8000 =
            // 0.5 before the percentage factor.
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kapp), vm.CheckValue),
                AppendPercentageFactor(Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Areq), vm.Value), 
                new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Equation_Factor_02), vm.MaxAreaCoeff,2), 
                new DocumentDoubleValue(Variables.Variable(EnumVariable.A).ChangeSettingsUnitTo( Variables.Units.ASTRAND), vm.Ac)))));

            AddEquation(equation);

            if (vm is MaxReinfAreaColumnECVM)
            {
                AddReference("1-1", "9.5.2 (3)");
            }
            else
            {
                AddReference("1-1", "9.2.1.1 (3)");
            }
        }
    }
}
