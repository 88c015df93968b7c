/*
 * Builds the maximum shear stirrup spacing check from a MaxShearStirrupsDistanceECVM, either found
 * or passed in. For the NF_VM subtype with H at most 0.25, it shows a simplified form: required
 * spacing over 0.9·D. Every other case is delegated to
 * MaxShearStirrupsDistanceEquation.PresentEquation, and both paths add the same reference.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex.Document.Checks;

namespace MelnoVex.Document.Checks
{
    public sealed class Ec_NF_9_2_2_6_Equation : HtmlEquation
    {
        public Ec_NF_9_2_2_6_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            MaxShearStirrupsDistanceECVM distanceEcVm = detailingRulesResultVM.Results.Find((c => c is MaxShearStirrupsDistanceECVM)) as MaxShearStirrupsDistanceECVM;
            if (distanceEcVm == null)
                return;
            PresentEquation(distanceEcVm);
        }

        public Ec_NF_9_2_2_6_Equation(MaxShearStirrupsDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MaxShearStirrupsDistanceECVM vm)
        {
            MaxShearStirrupsDistanceEC_NF_VM stirrupsDistanceEcNfVm = vm as MaxShearStirrupsDistanceEC_NF_VM;
            // IsLessOrEqual makes the bound inclusive: H = 0.25 takes the simplified form, H = 0.3
            // falls to the shared formula.
            if (stirrupsDistanceEcNfVm != null && Numeric.IsLessOrEqual(stirrupsDistanceEcNfVm.H, 0.25))
            {
                // Shape: Ach = swReq / (0.9·D) as a percentage, with 0.9 printed with 1 decimal.
                DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ach), vm.CheckValue), HtmlEquation.AppendPercentageFactor(Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.swReq), vm.Value), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 0.9, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D)))));
                AddEquation(equation);
                AddReference("\x004e\x0046 1-1", "9.2.2 (6)");
            }
            else
            {
                // Also covers the base type and any non-NF subtype, since the cast above gives
                // null for them.
                DocumentEquationInLine equation = MaxShearStirrupsDistanceEquation.PresentEquation(vm, Variables);
                AddEquation(equation);
                AddReference("\x004e\x0046 1-1", "9.2.2 (6)");
            }
        }
    }
}
