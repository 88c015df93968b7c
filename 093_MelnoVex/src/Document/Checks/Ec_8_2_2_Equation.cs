/*
 * Default-clause variant of the minimum longitudinal spacing equation: it cites 1-1 8.2 (2) from
 * the base and labels the Dg term dg. It can find the VM in the full results or take one directly.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_8_2_2_Equation : MinLongReinfSpacing_Equation
    {

        public Ec_8_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)  : 
            base(detailingRulesResultVM, documentSettings, variables)
        {
        }


        public Ec_8_2_2_Equation(MinLongReinfSpacingVM minLongReinfSpacingVM, DocumentSettings documentSettings, Variables variables):
            base(minLongReinfSpacingVM, documentSettings, variables)
        {

        }


        protected override EnumVariable GetDgVariable()
        {
            return EnumVariable.dg;
        }

    }
}
