/*
 * Lists the variables of the minimum longitudinal spacing check through the shared base routine,
 * labelling the Dg value with the plain dg variable.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_8_2_2_EquationVariables : MinLongReinfSpacing_EquationVariables
    {
        public Ec_8_2_2_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables):
            base(documentSettings, variables)
        {
            CreateEquations(detailingRulesResultVM);
        }


        protected override EnumVariable GetDgVariable()
        {
            return EnumVariable.dg;
        }

    }
}
