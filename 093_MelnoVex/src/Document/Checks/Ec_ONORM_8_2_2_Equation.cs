/*
 * Reuses Ec_8_2_2_Equation and overrides only GetCodeReference, which returns this variant's code
 * reference string; construction and rendering come from the base.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class Ec_ONORM_8_2_2_Equation : Ec_8_2_2_Equation
    {
        public Ec_ONORM_8_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        protected override string GetCodeReference()
        {
            return "ÖNORM 1-1";
        }
    }
}
