/*
 * Builds the report entries for the minimum longitudinal reinforcement check.
 * AASHTO_5_6_4_2_3_Equation renders the check value as 0.135·f'c/fy set against As/Ag plus the
 * prestressing term over Ag·fy, and AASHTO_5_6_4_2_3_EquationVariables lists the input values
 * beside it. Both take their numbers from a MinReinfAreaAASHTOVM, either passed in directly or
 * picked out of a DetailingRulesResultVM's results; when the results hold none, nothing is added.
 * Both classes make the same prestressing choice: separate Aps and fpu when both pass
 * Numeric.IsMore, otherwise the combined ApsFpu value, so the formula and its variable list match.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_6_4_2_3_Equation : HtmlEquation
    {
        public AASHTO_5_6_4_2_3_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // If no result is a MinReinfAreaAASHTOVM, the as cast leaves minAsVM null and the
            // equation list stays empty.
            var minAsVM = detailingRulesResultVM.Results.Find(c => c is Results.MinReinfAreaAASHTOVM) as Results.MinReinfAreaAASHTOVM;
            if (minAsVM != null)
            {
                PresentEquation(minAsVM);
            }           
        }

        /// <summary>
        /// vm must be non-null, since PresentEquation reads its members directly with no check.
        /// </summary>
        public AASHTO_5_6_4_2_3_Equation(Results.MinReinfAreaAASHTOVM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(Results.MinReinfAreaAASHTOVM vm)
        { 
            // As/Ag is built once up front and becomes the first addend of the fraction's second
            // argument below.
            IDocumentValue asValueDividedByAg = new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.As_mm2), vm.As), new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag_mm2), vm.Ag));
            IDocumentValue apsFpuDividedByAgFy = null;

            // Both Aps and fpu must pass Numeric.IsMore to be shown as a bracketed product. If
            // either fails, the combined ApsFpu value is shown instead, so Aps = 0 with ApsFpu = 0
            // gives a plain zero term.
            if (Numeric.IsMore(vm.Aps) && Numeric.IsMore(vm.Fpu))
            {
                apsFpuDividedByAgFy = new DocumentLaTeXparen(new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Aps_mm2), vm.Aps), 
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpu_MPa), vm.Fpu)));
            }
            else
            {
                apsFpuDividedByAgFy = new DocumentDoubleValue(Variables.Variable(EnumVariable.ApsFpu_N), vm.ApsFpu);
            }

            // The check value is written as (0.135·f'c/fy) set against (As/Ag + prestressing
            // term/(Ag·fy)). Example: f'c = 30, fy = 420, As = 2000, Ag = 200000 and a zero
            // prestressing term give 0.00964 against 0.01, a ratio of 0.964.
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Check), vm.CheckValue),
                AppendPercentageFactor(Variables, 
                    new DocumentLaTeXfraction(
                new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.K_Factor), 0.135, 3), 
                new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc_MPa), vm.Fc), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy_MPa), vm.Fy))),
                new DocumentLaTeXPlus(
                    asValueDividedByAg,
                    new DocumentLaTeXDivide(apsFpuDividedByAgFy, 
                new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag_mm2), vm.Ag), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy_MPa), vm.Fy))))))), 
                    UnitSystem.METRIC);
            AddEquation(equation);
            AddReference("5.6.4.2-3");
        }
    }

    public class AASHTO_5_6_4_2_3_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// Set only in the constructor, when both Aps and fpu are listed; GetStringEquation then
        /// relies on exactly six entries.
        /// </summary>
        private readonly bool breakLine;
        
        public AASHTO_5_6_4_2_3_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var minAsVM = detailingRulesResultVM.Results.Find(c => c is Results.MinReinfAreaAASHTOVM) as Results.MinReinfAreaAASHTOVM;
            if (minAsVM != null)
            {
                DocumentExpressValue equation;
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc_MPa), minAsVM.Fc), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy_MPa), minAsVM.Fy), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.As_mm2), minAsVM.As), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag_mm2), minAsVM.Ag), UnitSystem.METRIC);
                AddEquation(equation);
                // This is the same test the formula class uses, so the list shows Aps and fpu
                // separately exactly when the formula does; otherwise a single ApsFpu entry makes
                // five entries in all.
                if (Numeric.IsMore(minAsVM.Aps) && Numeric.IsMore(minAsVM.Fpu))
                {
                    breakLine = true;
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Aps_mm2), minAsVM.Aps), UnitSystem.METRIC);
                    AddEquation(equation);
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpu_MPa), minAsVM.Fpu), UnitSystem.METRIC);
                    AddEquation(equation);
                }
                else
                {
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.ApsFpu_N), minAsVM.ApsFpu), UnitSystem.METRIC);
                    AddEquation(equation);
                }
            }
        }

        public override string GetStringEquation()
        {
            string stringEquation;
            // With breakLine set, the list holds Fc, Fy, As, Ag, Aps and Fpu in that order, and
            // indices 0 to 5 cover it; each entry is followed by a semicolon and a space.
            if (breakLine)
            {
                stringEquation = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                                 equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                                 equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                                 equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                                 equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                                 equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
            }
            else
            {
                var stringBuilder = new System.Text.StringBuilder();
                // Covers the five-entry case and also the empty list left when no view model was
                // found, which yields an empty string.
                foreach (var equation in equations)
                {
                    stringBuilder.Append(equation.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
                }

                stringEquation = stringBuilder.ToString();
            }
            return stringEquation;
        }        
    }
}
