/*
 * Lists the inputs of the 9.5.3 (1) stirrup diameter check as value lines in a fixed order: the
 * minimum diameter MinValue, the largest longitudinal bar diameter, then the provided stirrup
 * diameter Value.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_5_3_1_EquationVariables : HtmlEquation
    {
        public Ec_9_5_3_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The lines are added in the constructor. When the results list has no
            // MinColumnStirrupDiameterECVM entry, no line is added and the equation list stays
            // empty.
            var vm = detailingRulesResultVM.Results.Find(c => c is MinColumnStirrupDiameterECVM) as MinColumnStirrupDiameterECVM;

            if (vm != null)
            {
                #region ϕwmin
                var v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min_MIN), vm.MinValue), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

                #region ϕlmax
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_max), vm.MaxLongReinfDiameter), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

                #region ϕw max
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_min), vm.Value), EquationUnitSystem);
                this.AddEquation(v);
                #endregion
            }
        }

        public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(equations);
    }
}
