/*
 * Builds the inline equation for k1 as 2·h* over 3·h, using the h* and h values stored in the
 * result's KcData. The value shown on the left is the K1 value already held in KcData. It is
 * tagged with a clause reference. Either constructor leads to the same single equation.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_7_3_2_2_k1_Equation : HtmlEquation
    {
        public Ec_7_3_2_2_k1_Equation(DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // If no MinLongReinfAsForCrackWidthVM is found, nothing is added and the object
            // renders no equation.
            var resultVm = detailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthVM) as MinLongReinfAsForCrackWidthVM;

            if (resultVm != null)
            {
                PresentEquation(resultVm);
            }
        }

        /// <summary>
        /// Skips the lookup and renders the equation from a result the caller already holds.
        /// </summary>
        public Ec_7_3_2_2_k1_Equation(MinLongReinfAsForCrackWidthVM vm,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinLongReinfAsForCrackWidthVM vm)
        {
            // The 2 and 3 factors are fixed constants. Only h* and h are read from the result, so
            // the fraction shows inputs rather than recomputing K1.
            DocumentEquationInLine documentConstantValue = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), vm.KcData.K1),
                new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.one), 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.H_star), vm.KcData.HStar)),
                    new DocumentLaTeXTimes( new DocumentConstantValue(Variables.Variable(EnumVariable.one), 3), new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), vm.KcData.H))));
            AddEquation(documentConstantValue);
            // Runs after AddEquation in both constructors, so the reference always accompanies the
            // single equation.
            AddReference("1-1", "7.3.2 (2)");
        }
    }
}
