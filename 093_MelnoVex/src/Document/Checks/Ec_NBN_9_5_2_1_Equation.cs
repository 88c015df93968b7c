/*
 * Reuses the base 9.5.2 (1) equation through both of its constructors, one taking the whole result
 * set and one a MinColumnLongReinfDiameterECVM, and changes only the reported code reference to
 * "NBN 1-1".
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_NBN_9_5_2_1_Equation : Ec_9_5_2_1_Equation
    {
        public Ec_NBN_9_5_2_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            :base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        public Ec_NBN_9_5_2_1_Equation(MinColumnLongReinfDiameterECVM minColumnLongReinfDiameterECVM, DocumentSettings documentSettings, Variables variables)
            : base(minColumnLongReinfDiameterECVM, documentSettings, variables)
        {
        }


        protected override string GetCodeReference()
        {
            return "NBN 1-1";
        }
    }
}
