/*
 * Variant of the minimum longitudinal spacing equation that keeps the base layout but cites clause
 * 11.2 (2) with an empty code reference, and labels the Dg term with Dg_EN23.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec23_11_2_2_Equation : MinLongReinfSpacing_Equation
    {

        public Ec23_11_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)  : 
            base(detailingRulesResultVM, documentSettings, variables)
        {
        }


        protected override string GetCodeReference()
        {
            return "";
        }


        protected override string GetClause()
        {
            return "11.2 (2)";
        }


        protected override EnumVariable GetDgVariable()
        {
            return EnumVariable.Dg_EN23;
        }
    }
}
