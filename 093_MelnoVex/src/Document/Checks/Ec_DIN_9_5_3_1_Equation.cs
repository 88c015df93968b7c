/*
 * Reuses the base 9.5.3 (1) equation and overrides only its reference, reporting code "DIN 2" and
 * chapter "9.5.3 (101)" in place of the base values.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_DIN_9_5_3_1_Equation : Ec_9_5_3_1_Equation
    {
        public Ec_DIN_9_5_3_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(detailingRulesResultVM, documentSettings, variables)
        {

        }

        protected override string GetCodeReference()
        {
            return "DIN 2";
        }
                 
        protected override string GetCodeChapter()
        {
            return "9.5.3 (101)";
        }
    }
}
