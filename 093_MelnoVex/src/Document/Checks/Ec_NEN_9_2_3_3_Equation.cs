/*
 * Renders the torsion stirrup spacing check for a MaxTorsionStirrupsDistanceEC_NEN_VM result. It
 * shows the required spacing Value over the smallest of U/8, 0.75·D·(1 + cot Alfa) and
 * MaxDistance, with CheckValue as a percentage on the left. The result is either found in a
 * DetailingRulesResultVM or passed in directly. Any other subtype produces neither an equation nor
 * a reference.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class Ec_NEN_9_2_3_3_Equation : HtmlEquation
    {
        public Ec_NEN_9_2_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            // The search matches only the EC_NEN subtype but stores it as the base type, so a
            // base-type result in the list is not picked up here.
            MaxTorsionStirrupsDistanceECVM distanceEcVm = detailingRulesResultVM.Results.Find((c => c is MaxTorsionStirrupsDistanceEC_NEN_VM)) as MaxTorsionStirrupsDistanceECVM;
            if (distanceEcVm == null)
                return;
            PresentEquation(distanceEcVm);
        }

        public Ec_NEN_9_2_3_3_Equation(MaxTorsionStirrupsDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MaxTorsionStirrupsDistanceECVM vm)
        {
            // Repeats the subtype check for the constructor that receives the result directly.
            MaxTorsionStirrupsDistanceEC_NEN_VM distanceEcNenVm = vm as MaxTorsionStirrupsDistanceEC_NEN_VM;
            if (distanceEcNenVm == null)
                return;
            // Only the expression is rendered: U, D, Alpha and MaxDistance come from the result,
            // the constants 8, 0.75 and 1 are printed with 0, 2 and 0 decimals, and MaxDistance
            // with 2.
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ach), vm.CheckValue), HtmlEquation.AppendPercentageFactor(Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.swReq), vm.Value), new DocumentLaTeXMin(new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.U), vm.U), new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 8.0, 0)), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 0.75, 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D), new DocumentLaTeXparen(new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 1.0, 0), new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alfa), vm.Alpha), 1)))), new DocumentDoubleValue(Variables.Variable(EnumVariable.t_max), distanceEcNenVm.MaxDistance, 2)))));
            AddEquation(equation);
            AddReference("\x004e\x0045\x004e \x0031\x002d\x0031", "9.2.3 (3)");
        }
    }
}
