/*
 * Supplies the code reference and chapter strings to the rendering inherited from
 * Ec_9_5_3_1_Equation; the constructor forwards all its arguments to the base.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class Ec_NF_9_5_3_1_Equation : Ec_9_5_3_1_Equation
    {
        public Ec_NF_9_5_3_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        protected override string GetCodeReference()
        {
            return "NF 2";
        }

        /// <summary>
        /// Paired with GetCodeReference to form this variant's reference.
        /// </summary>
        protected override string GetCodeChapter()
        {
            return "9.5.3 (101)";
        }
    }
}
