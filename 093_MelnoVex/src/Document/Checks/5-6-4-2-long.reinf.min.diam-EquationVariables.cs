/*
 * Builds the report entries for the check on column longitudinal bar diameter.
 * AASHTO_5_6_4_2_Diam_Equation renders the check value as the view model's LimitValue, labelled
 * maximum aggregate size, set against its Value, labelled d. AASHTO_5_6_4_2_Diam_EquationVariables
 * lists those same two numbers. Both read a MinColumnLongReinfDiameterAASHTOVM, either passed in
 * or found among a DetailingRulesResultVM's results, and add nothing when none is found.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_6_4_2_Diam_Equation : HtmlEquation
    {
        public AASHTO_5_6_4_2_Diam_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var minColumnLongReinfDiameterAASHTOVM = detailingRulesResultVM.Results.Find(c => c is Results.MinColumnLongReinfDiameterAASHTOVM) as Results.MinColumnLongReinfDiameterAASHTOVM;
            if (minColumnLongReinfDiameterAASHTOVM != null)
            {
                PresentEquation(minColumnLongReinfDiameterAASHTOVM);
            }
        }

        /// <summary>
        /// vm must be non-null, since PresentEquation reads LimitValue and Value directly.
        /// </summary>
        public AASHTO_5_6_4_2_Diam_Equation(Results.MinColumnLongReinfDiameterAASHTOVM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(Results.MinColumnLongReinfDiameterAASHTOVM vm)
        {
            // Example: LimitValue = 25 and Value = 32 give 25 set against 32, a ratio of 0.781.
            // Unlike the transverse and prestressing checks, nothing here depends on the unit
            // system.
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Check), vm.CheckValue),
                AppendPercentageFactor(Variables, new DocumentLaTeXfraction(
            new DocumentDoubleValue(Variables.Variable(EnumVariable.MaxAggregateSize_mm), vm.LimitValue),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.d_mm), vm.Value))),
                UnitSystem.METRIC);
            AddEquation(equation);
            AddReference("5.6.4.2");
        }
    }

    public class AASHTO_5_6_4_2_Diam_EquationVariables : HtmlEquation
    {
        public AASHTO_5_6_4_2_Diam_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var minColumnLongReinfDiameterAASHTOVM = detailingRulesResultVM.Results.Find(c => c is Results.MinColumnLongReinfDiameterAASHTOVM) as Results.MinColumnLongReinfDiameterAASHTOVM;
            if (minColumnLongReinfDiameterAASHTOVM != null)
            {
                // The entries follow the formula's order, limit first and then the bar value, so
                // exactly two are added.
                DocumentExpressValue equation;
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MaxAggregateSize_mm), minColumnLongReinfDiameterAASHTOVM.LimitValue), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.d_mm), minColumnLongReinfDiameterAASHTOVM.Value), UnitSystem.METRIC);
                AddEquation(equation);
            }
        }

        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
