/*
 * Abstract base for value lists of the torsion longitudinal bar spacing check. A subclass calls
 * PresentEquation with the detailing results, which adds lines for the spacing Value and the limit
 * LimitValue. GetStringEquation then joins the collected equations through the string builder
 * helper.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class MaxTorsionLongReinfDistanceEquationVariables : HtmlEquation
    {
        protected MaxTorsionLongReinfDistanceEquationVariables(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {

        }

        protected void PresentEquation(DetailingRulesResultVM detailingRulesResultVM)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MaxTorsionLongReinfDistanceECVM) as MaxTorsionLongReinfDistanceECVM;

            // Both lines are skipped when the result is missing or its LimitPoints is null, even
            // though LimitPoints itself is never displayed here.
            if (vm != null && vm.LimitPoints != null)
            {
                #region sl,max
                var v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.sl_max), vm.Value), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

                #region bmin
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.bmin_e), vm.LimitValue), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

            }
        }

        public override string GetStringEquation()
        {
            return this.GetStringEquationUsingStringBuilder(equations);
        }
    }
}
