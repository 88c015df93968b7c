/*
 * Builds the maximum shear stirrup spacing check from a MaxShearStirrupsDistanceECVM, either found
 * in the results or passed in. For the EC_NEN_VM subtype with a nonzero MaxDistance, the required
 * spacing is shown over the minimum of the shared base formula and that maximum distance. Every
 * other case is delegated to MaxShearStirrupsDistanceEquation.PresentEquation. Both paths add the
 * same reference.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex.Document.Checks;

namespace MelnoVex.Document.Checks
{
    public sealed class Ec_NEN_9_2_2_6_Equation : HtmlEquation
    {
        public Ec_NEN_9_2_2_6_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            // A missing result leaves the equation empty.
            MaxShearStirrupsDistanceECVM vmBase = detailingRulesResultVM.Results.Find((c => c is MaxShearStirrupsDistanceECVM)) as MaxShearStirrupsDistanceECVM;
            if (vmBase == null)
                return;
            PresentEquation(vmBase);
        }

        public Ec_NEN_9_2_2_6_Equation(MaxShearStirrupsDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MaxShearStirrupsDistanceECVM vm)
        {
            // The cast gives null for the base type or any other subtype, which sends control to
            // the shared branch.
            MaxShearStirrupsDistanceEC_NEN_VM stirrupsDistanceEcNenVm = vm as MaxShearStirrupsDistanceEC_NEN_VM;
            if (stirrupsDistanceEcNenVm != null && !Numeric.IsZero(stirrupsDistanceEcNenVm.MaxDistance))
            {
                // Shape: Ach = swReq / min(base formula, t_max), as a percentage; MaxDistance is
                // printed with 2 decimals, and the base formula comes from the shared helper, so
                // both branches use the same base term.
                DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ach), vm.CheckValue), HtmlEquation.AppendPercentageFactor(Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.swReq), vm.Value), new DocumentLaTeXMin(MaxShearStirrupsDistanceEquation.GetBaseFormula(vm, Variables), new DocumentDoubleValue(Variables.Variable(EnumVariable.t_max), stirrupsDistanceEcNenVm.MaxDistance, 2)))));
                AddEquation(equation);
                AddReference("\x004e\x0045\x004e \x0031\x002d\x0031", "9.2.2 (6)");
            }
            else
            {
                // Also taken for the EC_NEN subtype when MaxDistance is zero, so a zero cap never
                // appears inside the min.
                DocumentEquationInLine equation = MaxShearStirrupsDistanceEquation.PresentEquation(vm, Variables);
                AddEquation(equation);
                AddReference("\x004e\x0045\x004e \x0031\x002d\x0031", "9.2.2 (6)");
            }
        }
    }
}
