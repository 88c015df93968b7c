/*
 * Builds the report entries for the prestressing steel limit. AASHTO_5_6_4_2_2_Equation shows the
 * check value as Aps·fpe/(Ag·f'c) set against 0.3, and AASHTO_5_6_4_2_2_EquationVariables lists
 * the inputs. Both read a MaxPrestressReinfAreaAASHTOVM, either passed in or found among a
 * DetailingRulesResultVM's results, and add nothing when none is found. Both show Aps and fpe
 * separately only when both pass Numeric.IsMore, and otherwise fall back to the combined ApsFpe
 * value, so the formula and the list match.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_6_4_2_2_Equation : HtmlEquation
    {
        public AASHTO_5_6_4_2_2_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var maxPrestressReinfAreaAASHTOVM = detailingRulesResultVM.Results.Find(c => c is Results.MaxPrestressReinfAreaAASHTOVM) as Results.MaxPrestressReinfAreaAASHTOVM;
            if (maxPrestressReinfAreaAASHTOVM != null)
            {
                PresentEquation(maxPrestressReinfAreaAASHTOVM);                                              
            }
        }

        /// <summary>
        /// vm must be non-null, since PresentEquation reads its members directly.
        /// </summary>
        public AASHTO_5_6_4_2_2_Equation(Results.MaxPrestressReinfAreaAASHTOVM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(Results.MaxPrestressReinfAreaAASHTOVM vm)
        {
            IDocumentValue apsFpuValue;
            // kNValue stays null unless the extra imperial factor is needed, and the null is
            // tested when the result is assembled.
            IDocumentValue kNValue = null;
            if (Numeric.IsMore(vm.Aps) && Numeric.IsMore(vm.Fpe))
            {
                apsFpuValue = new DocumentLaTeXparen(new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Aps_mm2), vm.Aps),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpe_MPa), vm.Fpe)));
            }
            else
            {
                // Only this combined-value branch on an imperial document adds the constant "10".
                // The separate Aps·fpe branch never gets the factor, whatever the unit system.
                apsFpuValue = new DocumentDoubleValue(Variables.Variable(EnumVariable.ApsFpe_N), vm.ApsFpe);
                if (_equationUnitSystem == UnitSystem.IMPERIAL)
                {
                    kNValue = new DocumentKConstantValue(Variables.Variable(EnumVariable.K_Factor), "10", true);
                }
            }
            // Example: Aps = 1000, fpe = 1000, Ag = 200000 and f'c = 40 give 1000000/8000000 =
            // 0.125, and 0.125 set against 0.3 is a ratio of 0.417.
            IDocumentValue expressionValue = new DocumentLaTeXfraction(
                     new DocumentLaTeXDivide(apsFpuValue, new DocumentLaTeXparen(
                     new DocumentLaTeXTimes(
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag_mm2), vm.Ag),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc_MPa), vm.Fc)))),
                     new DocumentConstantValue(Variables.Variable(EnumVariable.K_Factor), 0.3, 1));
            // The wrapping happens after the fraction is complete, so the "10" multiplies the
            // whole fraction rather than only the force term.
            IDocumentValue multipliedExpressionValue = kNValue == null ? expressionValue : new DocumentLaTeXTimes(expressionValue, kNValue);
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Check), vm.CheckValue),
                AppendPercentageFactor(Variables, multipliedExpressionValue),
                UnitSystem.METRIC);
            AddEquation(equation);
            AddReference("5.6.4.2-2");
        }
    }

    public class AASHTO_5_6_4_2_2_EquationVariables : HtmlEquation
    {
        public AASHTO_5_6_4_2_2_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var maxPrestressReinfAreaAASHTOVM = detailingRulesResultVM.Results.Find(c => c is Results.MaxPrestressReinfAreaAASHTOVM) as Results.MaxPrestressReinfAreaAASHTOVM;
            if (maxPrestressReinfAreaAASHTOVM != null)
            {
                DocumentExpressValue equation = null; ;
                if (Numeric.IsMore(maxPrestressReinfAreaAASHTOVM.Aps) && Numeric.IsMore(maxPrestressReinfAreaAASHTOVM.Fpe))
                {
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Aps_mm2), maxPrestressReinfAreaAASHTOVM.Aps), UnitSystem.METRIC);
                    AddEquation(equation);
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpe_MPa), maxPrestressReinfAreaAASHTOVM.Fpe), UnitSystem.METRIC);
                    AddEquation(equation);
                }
                else
                {
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.ApsFpe_N), maxPrestressReinfAreaAASHTOVM.ApsFpe), UnitSystem.METRIC);
                    AddEquation(equation);
                }
                // Ag and f'c are added after the prestressing entries, so the list holds four
                // entries in the separate branch and three in the combined one.
                equation = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag_mm2), maxPrestressReinfAreaAASHTOVM.Ag),
                    UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc_MPa), maxPrestressReinfAreaAASHTOVM.Fc),
                    UnitSystem.METRIC);
                AddEquation(equation);
            }
        }

        /// <summary>
        /// No fixed entry count is assumed here; the whole list is passed to the shared helper.
        /// </summary>
        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
