/*
 * Shows the ωwd value used in BS 9.5.3 (3) as vm.Omega_wd = (Asw·l/s)·fyd / (Ac·fcd) when the
 * detailing results contain a MaxStirrupsDistanceColumnEC_BS_VM. The left number is read from vm,
 * and the right side displays the inputs in fraction form.
 */
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Document;
    using MelnoVex.Results;

    public class Ec_BS_9_5_3_3_Omega_Equation : HtmlEquation
    {
        public Ec_BS_9_5_3_3_Omega_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            MaxStirrupsDistanceColumnEC_BS_VM vm = detailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnEC_BS_VM) as MaxStirrupsDistanceColumnEC_BS_VM;
            if (vm != null)
            {
                PresentEquation(vm);
            }
        }

        private void PresentEquation(MaxStirrupsDistanceColumnEC_BS_VM vm)
        {
            // s is displayed in the LCROSSD unit and Ac in the APL unit. For example, Asw = 50, l
            // = 1600, s = 100 and fyd = 435 give 50·1600/100·435 = 348000; over Ac·fcd = 160000·20
            // = 3200000 this yields about 0.109.
            IDocumentValue nominator = new DocumentLaTeXTimes(new DocumentLaTeXDivide(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), vm.Asw), new DocumentDoubleValue(Variables.Variable(EnumVariable.StirrupLength), vm.StirrupLength)), new DocumentDoubleValue(Variables.Variable(EnumVariable.S).ChangeSettingsUnitTo(Variables.Units.LCROSSD), vm.S)),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd));
            IDocumentValue denominator = new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac).ChangeSettingsUnitTo(Variables.Units.APL), vm.Ac), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), vm.Fcd)));
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Omega_wd), vm.Omega_wd), new DocumentLaTeXfraction(nominator, denominator));

            AddEquation(equation);
            AddReference("BS 1-1", "9.5.3 (3)");
        }
    }
}
