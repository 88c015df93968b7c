/*
 * Links the circle column minimum bar number equation of CircleColumnMinBarNumberEquation to
 * clause 9.5.2 (4). Both constructors pass their arguments straight to the base class. The only
 * change is the AddReference override, which adds code part "1-1" with chapter "9.5.2 (4)".
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation for Commission's regulation: 9.5.2 (4)- Minimum bar number in circle column.
    /// </summary>
    public class Ec_9_5_2_4_Equation : CircleColumnMinBarNumberEquation
    {
        public Ec_9_5_2_4_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) :
            base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        public Ec_9_5_2_4_Equation(MinCircleColumnLongReinfNumberVM vm, DocumentSettings documentSettings, Variables variables) :
           base(vm, documentSettings, variables)
        {
        }

        protected override void AddReference() => AddReference("1-1", "9.5.2 (4)");
    }
}
