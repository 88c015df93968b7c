/*
 * Lists the inputs of the 9.5.2 (1) check as separate value lines, in a fixed order: first the
 * limit diameter LimitValue, then the provided diameter Value.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_5_2_1_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// The lines are added straight in the constructor rather than in OnInitilize. A results
        /// list with no MinColumnLongReinfDiameterECVM entry leaves the equation list empty.
        /// </summary>
        public Ec_9_5_2_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MinColumnLongReinfDiameterECVM) as MinColumnLongReinfDiameterECVM;

            if (vm != null)
            {
                #region phimin
                var v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min_MIN), vm.LimitValue), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

                #region phimin-dif
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_min), vm.Value), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

            }
        }

        public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(equations);
    }
}
