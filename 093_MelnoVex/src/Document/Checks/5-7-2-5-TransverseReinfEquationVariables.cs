/*
 * Builds the report entries for the minimum transverse reinforcement check.
 * AASHTO_5_7_2_5_Equation renders the check value as k·λ·√f'c·bv/fy set against Av, and
 * AASHTO_5_7_2_5_EquationVariables lists λ, f'c, bv, fy and Av. Both read a
 * MinTransvReinfAreaAASHTOVM, either passed in or found among a DetailingRulesResultVM's results,
 * and add nothing when none is found. Only the formula class depends on _equationUnitSystem, which
 * picks k and adds an extra factor; the variable list is the same in both unit systems.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_7_2_5_Equation : HtmlEquation
    {
        public AASHTO_5_7_2_5_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var minTransvReinfAreaAASHTOVM = detailingRulesResultVM.Results.Find(c => c is Results.MinTransvReinfAreaAASHTOVM) as Results.MinTransvReinfAreaAASHTOVM;
            if (minTransvReinfAreaAASHTOVM != null)
            {
                PresentEquation(minTransvReinfAreaAASHTOVM);
            }            
        }

        /// <summary>
        /// vm must be non-null, since PresentEquation reads its members directly.
        /// </summary>
        public AASHTO_5_7_2_5_Equation(Results.MinTransvReinfAreaAASHTOVM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }  
        
        private void PresentEquation(Results.MinTransvReinfAreaAASHTOVM vm)
        {
            // The constant holds only k; λ, √f'c and bv/fy are multiplied in beside it when the
            // fraction is built.
            IDocumentValue constant;
            // The constant depends on the unit system: 0.082975 for f'c in MPa, 0.0316 for f'c in
            // ksi in English units, which also get the extra "10" factor below.
            if (_equationUnitSystem == UnitSystem.IMPERIAL)
            { 
                constant = new DocumentConstantValue(Variables.Variable(EnumVariable.K_Factor), 0.0316, 4);
            }
            else
            {
                constant = new DocumentConstantValue(Variables.Variable(EnumVariable.K_Factor), 0.082975, 4);
            }

            // Worked example with k = 0.082975, λ = 1, f'c = 25, bv = 300, fy = 420:
            // 0.082975·5·0.714 = 0.296; over Av = 0.6 gives 49 %.
            IDocumentValue documentValue = new DocumentLaTeXfraction(
                        new DocumentLaTeXTimes(constant,
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Lambda), vm.Lambda),
                        new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc_MPa), vm.Fc)),
                        new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.bv_mm), vm.Bv),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy_MPa), vm.Fy))),
                         new DocumentDoubleValue(Variables.Variable(EnumVariable.Av_mm2), vm.Av));
            // expressionValue starts as the plain fraction and is replaced only for imperial
            // documents, where the "10" multiplies the whole fraction, not just k.
            IDocumentValue expressionValue = documentValue;
            if (_equationUnitSystem == UnitSystem.IMPERIAL)
            {
                expressionValue = new DocumentLaTeXTimes(documentValue,
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.K_Factor), "10", true));
            }
            // The outer equation is created with UnitSystem.METRIC in either branch; only the
            // constant and the extra factor change with the unit system.
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Check), vm.CheckValue),
                AppendPercentageFactor(Variables, expressionValue),
                UnitSystem.METRIC);
            AddEquation(equation);
            AddReference("5.7.2.5-1");
        }
    }

    public class AASHTO_5_7_2_5_EquationVariables : HtmlEquation
    {
        public AASHTO_5_7_2_5_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var minTransvReinfAreaAASHTOVM = detailingRulesResultVM.Results.Find(c => c is Results.MinTransvReinfAreaAASHTOVM) as Results.MinTransvReinfAreaAASHTOVM;
            if (minTransvReinfAreaAASHTOVM != null)
            {
                // The entries follow the formula's order: λ, f'c, bv, fy, then Av. With no
                // prestressing or unit-system branch, the list always has five entries whenever
                // the view model is found.
                DocumentExpressValue equation;
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Lambda), minTransvReinfAreaAASHTOVM.Lambda), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc_MPa), minTransvReinfAreaAASHTOVM.Fc), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.bv_mm), minTransvReinfAreaAASHTOVM.Bv), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy_MPa), minTransvReinfAreaAASHTOVM.Fy), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Av_mm2), minTransvReinfAreaAASHTOVM.Av), UnitSystem.METRIC);
                AddEquation(equation);
            }
        }

        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
