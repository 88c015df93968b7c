/*
 * Lists the variables of the minimum longitudinal spacing check through the shared base routine,
 * labelling the Dg value with Dg_EN23 instead of the plain dg variable.
 */
namespace MelnoVex.Document.Checks
{
    public class Ec23_11_2_2_EquationVariables : MinLongReinfSpacing_EquationVariables
    {
        public Ec23_11_2_2_EquationVariables(MelnoVex.Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables):
            base(documentSettings, variables)
        {
            CreateEquations(detailingRulesResultVM);
        }

        protected override EnumVariable GetDgVariable()
        {
            return EnumVariable.Dg_EN23;
        }
    }
}
