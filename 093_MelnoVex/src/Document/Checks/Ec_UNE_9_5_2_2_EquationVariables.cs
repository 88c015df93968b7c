/*
 * Extends the base variable list for the minimum total longitudinal reinforcement check with Fcd,
 * when the UNE result carries a non-zero value.
 */
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_5_2_2_EquationVariables: Ec_9_5_2_2_EquationVariables 
    {
        public Ec_UNE_9_5_2_2_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM,   DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables) {}

        
        protected override void OnInitilize()
        {
            AddVariables();
        }   

        protected override void AddVariables()
        {
            // The base entries are added first, so Fcd, when added, comes after them.
            base.AddVariables(); 

            var vm = detailingRulesResultVM.Results.Find(c => c is MinTotalLongReinfAsEC_UNE_VM) as MinTotalLongReinfAsEC_UNE_VM;

            // A zero Fcd is left out of the list.
            if (vm == null || Numeric.IsZero(vm.Fcd)) return;

            var expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), vm.Fcd),
                UnitSystem.NONE);
            AddEquation(expres);
        }
    }
}
