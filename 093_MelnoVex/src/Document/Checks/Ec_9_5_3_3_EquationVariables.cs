/*
 * Lists the inputs of the 9.5.3 (3) spacing check as value lines, all added in the constructor. In
 * order, they are the provided spacing Value, the smallest longitudinal bar diameter and the
 * smallest cross-section dimension.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_5_3_3_EquationVariables : HtmlEquation
    {
        public Ec_9_5_3_3_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnECVM) as MaxStirrupsDistanceColumnECVM;

            // Without a MaxStirrupsDistanceColumnECVM result no line is added. MaxValue and
            // DiameterCoeff are not listed here; they appear only inside the equation itself.
            if (vm != null)
            {
                #region s,min
                var v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.s_min), vm.Value), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

                #region ϕl,min
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_min), vm.MinDiameter), EquationUnitSystem);
                this.AddEquation(v);
                #endregion
                #region min
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), vm.MinCssDimension), EquationUnitSystem);
                this.AddEquation(v);
                #endregion
            }

        }

        public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(equations);
    }
}
