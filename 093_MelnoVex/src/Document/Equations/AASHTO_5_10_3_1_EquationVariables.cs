/*
 * Lists the inputs of the minimum bar spacing check, bar diameter, aggregate size dg and spacing
 * s, as three separate METRIC value expressions. They appear only if the detailing results contain
 * a spacing result.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Equations
{
    public class AASHTO_5_10_3_1_EquationVariables : HtmlEquation
    {
        public AASHTO_5_10_3_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            // Without a matching result, no expressions are added and the equation list stays
            // empty.
            var minLongReinfSpacingAASHTOVM = detailingRulesResultVM.Results.Find(c => c is MinLongReinfSpacingAASHTOVM) as MinLongReinfSpacingAASHTOVM;
            if (minLongReinfSpacingAASHTOVM != null)
            {
                DocumentExpressValue equation;
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.LongitudinalDiameter), minLongReinfSpacingAASHTOVM.BarDiameter), IxveTix.UnitSystem.METRIC);
                this.AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.GeneralAgg_dg), minLongReinfSpacingAASHTOVM.Dg), IxveTix.UnitSystem.METRIC);
                this.AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.S), minLongReinfSpacingAASHTOVM.Value), IxveTix.UnitSystem.METRIC);
                this.AddEquation(equation);
            }
        }
        /// <summary>
        /// Renders every added expression through the base class's StringBuilder helper.
        /// </summary>
        public override string GetStringEquation()
        {
            return base.GetStringEquationUsingStringBuilder(equations);
        }
    }
}
