/*
 * Reuses CircleColumnMinBarNumberEquation for the minimum bar-count check, passing both
 * constructor forms straight to the base and overriding only AddReference so that the entry cites
 * clause 5.6.4.2.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_6_4_2_NumBars_Equation : CircleColumnMinBarNumberEquation
    {
        public AASHTO_5_6_4_2_NumBars_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        public AASHTO_5_6_4_2_NumBars_Equation(Results.MinCircleColumnLongReinfNumberVM vm, DocumentSettings documentSettings, Variables variables) : base(vm, documentSettings, variables)
        {
        }

        protected override void AddReference()
        {
            AddReference("5.6.4.2");
        }
    }
}
