/*
 * Reuses the Ec_9_5_2_1_Equation check unchanged and only replaces the code reference it shows
 * with UNE 1-1.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_5_2_1_Equation : Ec_9_5_2_1_Equation
    {
        public Ec_UNE_9_5_2_1_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables) { }

        protected override string GetCodeReference()
        {
            return "UNE 1-1";
        }
    }
}
