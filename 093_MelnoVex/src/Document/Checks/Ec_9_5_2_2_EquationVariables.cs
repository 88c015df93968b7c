/*
 * Lists the inputs of the 9.5.2 (2) check as value lines: NEd, Fyd, Ac when the concrete area term
 * applies, and the provided area Value labelled As,min. The lines are built when OnInitilize calls
 * the virtual AddVariables. Its Ac test is the same CoeffConcreteArea test that GetCodeFormula
 * uses, so the listed variables match the terms in the formula.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_5_2_2_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// Stored so AddVariables can read it during OnInitilize, and so that subclasses overriding
        /// AddVariables can reach it as well.
        /// </summary>
        protected readonly DetailingRulesResultVM detailingRulesResultVM;

        public Ec_9_5_2_2_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.detailingRulesResultVM = detailingRulesResultVM;
        }
        
        protected override void OnInitilize() => AddVariables();

        protected virtual void AddVariables()
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MinTotalLongReinfAsECVM) as MinTotalLongReinfAsECVM;

            if (vm != null)
            {
                #region NEd
                var v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), vm.NEd), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

                #region fyd
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd), EquationUnitSystem);
                this.AddEquation(v);
                #endregion

                #region Ac
                // Ac is listed only when the concrete area term is part of the max expression. Its
                // unit is changed to AREINF, as in GetConcreteAreaFormula.
                if (!Numeric.IsZero(vm.CoeffConcreteArea))
                {
                    v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac).ChangeSettingsUnitTo(this.Variables.Units.AREINF), vm.Ac), EquationUnitSystem);
                    this.AddEquation(v);
                }
                #endregion

                #region As,min
                v = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.As_min), vm.Value), EquationUnitSystem);
                this.AddEquation(v);
                #endregion
            }
        }

        public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(equations);
    }
}
