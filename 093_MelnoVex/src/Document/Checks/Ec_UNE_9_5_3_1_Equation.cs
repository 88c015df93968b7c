/*
 * Reuses the Ec_9_5_3_1_Equation check, replacing only the code reference with UNE 2 and the
 * chapter with 9.5.3 (101).
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_5_3_1_Equation : Ec_9_5_3_1_Equation
    {
        public Ec_UNE_9_5_3_1_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables){}

        protected override string GetCodeReference()
        {
            return "UNE 2";
        }

        protected override string GetCodeChapter()
        {
            return "9.5.3 (101)";
        }
    }
}
