/*
 * Adapts the Ec_9_5_2_2_Equation minimum total longitudinal reinforcement check to UNE 1-1 by
 * replacing the concrete area term and the code version label.
 */
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_5_2_2_Equation : Ec_9_5_2_2_Equation
    {
        public Ec_UNE_9_5_2_2_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables) { }

        public Ec_UNE_9_5_2_2_Equation(Results.MinTotalLongReinfAsEC_UNE_VM vm, DocumentSettings documentSettings, Variables variables)
        : base(vm, documentSettings, variables) { }

        /// <summary>
        /// Builds coefficient · Ac · (Fcd / Fyd), with Ac shown in the AREINF settings unit.
        /// Returns null when the result is not a MinTotalLongReinfAsEC_UNE_VM, since Fcd is only
        /// read from that type.
        /// </summary>
        protected override IDocumentValue GetConcreteAreaFormula(Results.MinTotalLongReinfAsECVM vm)
        {
            var vm_ec = vm as MinTotalLongReinfAsEC_UNE_VM;

            if (vm_ec == null) return null;

            // The coefficient, Ac and Fyd come from the base result type; Fcd comes from the UNE
            // subtype.
            return AppendPercentageFactor(Variables, new DocumentLaTeXTimes(
                new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTE), vm.CoeffConcreteArea, 3), 
                new DocumentDoubleValue(Variables.Variable(EnumVariable.AREAINF).ChangeSettingsUnitTo(Variables.Units.AREINF), vm.Ac),
                new DocumentLaTeXparen(new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), vm_ec.Fcd),
                                                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd))
                                                               )));
        }

        /// <summary>
        /// The label does not depend on vm.
        /// </summary>
        protected override string GetEquationCodeVersionVariables(MinTotalLongReinfAsECVM vm)
        {
            return "UNE 1-1";
        }
    }
}
