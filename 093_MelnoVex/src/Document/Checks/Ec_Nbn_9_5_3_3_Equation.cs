/*
 * Reuses Ec_9_5_3_3_Equation unchanged except for GetEquationCodeVersionVariables, which returns
 * this variant's code version string; the constructor forwards every argument to the base.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class Ec_Nbn_9_5_3_3_Equation : Ec_9_5_3_3_Equation
    {
        public Ec_Nbn_9_5_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        protected override string GetEquationCodeVersionVariables()
        {
            return "\x004e\x0042\x004e \x0031\x002d\x0031";
        }
    }
}
