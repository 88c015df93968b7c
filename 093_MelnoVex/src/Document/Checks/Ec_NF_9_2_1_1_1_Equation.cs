/*
 * Builds the minimum reinforcement area check for a MinReinfAreaEC_Standard_VM result and reuses
 * helpers from Ec_9_2_1_1_1_Equation. When Value and LimitValue are both zero and CheckValue
 * exceeds 1.0, the helper AddZeroCheckValueFormula supplies the equation. Otherwise FirstFormula
 * over Value forms a fraction. That fraction is scaled by a 0.01 constant in metric or passed
 * through AppendPercentageFactor in imperial.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public sealed class Ec_NF_9_2_1_1_1_Equation : HtmlEquation
    {
        public Ec_NF_9_2_1_1_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            MinReinfAreaECVM vm = detailingRulesResultVM.Results.Find((c => c is MinReinfAreaECVM)) as MinReinfAreaECVM;
            if (vm == null)
                return;
            PresentEquation(vm);
        }

        public Ec_NF_9_2_1_1_1_Equation(MinReinfAreaECVM vm, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinReinfAreaECVM vmBase)
        {
            // Any other MinReinfAreaECVM subtype stops here with nothing added, not even the
            // reference.
            MinReinfAreaEC_Standard_VM standardVm = vmBase as MinReinfAreaEC_Standard_VM;
            if (standardVm == null)
                return;
            // Same zero test as the NEN minimum area equation, delegated here to the shared
            // helper.
            if (Numeric.IsZero(standardVm.Value) && Numeric.IsZero(standardVm.LimitValue) && Numeric.IsMore(standardVm.CheckValue, 1.0))
            {
                AddEquation(Ec_9_2_1_1_1_Equation.AddZeroCheckValueFormula(standardVm, Variables));
            }
            else
            {
                // The fraction and the left-hand CheckValue are built once and shared by both unit
                // branches.
                DocumentLaTeXfraction documentLaTeXfraction = new DocumentLaTeXfraction(Ec_9_2_1_1_1_Equation.FirstFormula(standardVm, Variables), new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), standardVm.Value));
                DocumentDoubleValue documentDoubleValue = new DocumentDoubleValue(Variables.Variable(EnumVariable.Ach), standardVm.CheckValue);
                DocumentEquationInLine equation;
                // Only METRIC and IMPERIAL add an equation; any other _equationUnitSystem value
                // leaves just the reference.
                if (_equationUnitSystem == IxveTix.UnitSystem.METRIC)
                {
                    // Metric multiplies by a constant given as the text "0.01" instead of using
                    // AppendPercentageFactor.
                    DocumentLaTeXTimes documentLaTeXtimes = new DocumentLaTeXTimes(documentLaTeXfraction, new DocumentKConstantValue(Variables.Variable(EnumVariable.Const), "0.01", true));
                    equation = new DocumentEquationInLine(documentDoubleValue, documentLaTeXtimes, IxveTix.UnitSystem.METRIC);
                    AddEquation(equation);
                }
                else if (_equationUnitSystem == IxveTix.UnitSystem.IMPERIAL)
                {
                    equation = new DocumentEquationInLine(documentDoubleValue, HtmlEquation.AppendPercentageFactor(Variables, documentLaTeXfraction), IxveTix.UnitSystem.IMPERIAL);
                    AddEquation(equation);
                }
            }
            // Reached in both branches once standardVm is present.
            AddReference("\x004e\x0046 1-1", "9.2.1.1 (1)");
        }
    }
}
