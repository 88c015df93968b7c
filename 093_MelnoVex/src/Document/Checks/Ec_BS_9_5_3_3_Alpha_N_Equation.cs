/*
 * Shows how αn is obtained for the BS variant of the 9.5.3 (3) check. The equation is built in the
 * constructor, and only when a MaxStirrupsDistanceColumnEC_BS_VM result is found in the results
 * list.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_BS_9_5_3_3_Alpha_N_Equation : HtmlEquation
    {
        public Ec_BS_9_5_3_3_Alpha_N_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnEC_BS_VM) as MaxStirrupsDistanceColumnEC_BS_VM;

            if (vm != null)
            {
                PresentEquation(vm);
            }
        }

        private void PresentEquation(MaxStirrupsDistanceColumnEC_BS_VM vm)
        {
            DocumentEquationInLine v = null;
            
            // Rectangular sections show αn = 1 minus the sum term Suma_bi_b0h0; any other section
            // shows αn = 1. In both forms the left side is AlphaN read from the result, so the
            // displayed value is not computed from this expression.
            if (vm.IsRectangle)
                v = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha_n), vm.AlphaN), new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.coeff), 1, 1),
                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.suma_bi_q2_b0_h0), vm.Suma_bi_b0h0)), EquationUnitSystem);

            else
                v = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha_n), vm.AlphaN), new DocumentConstantValue(Variables.Variable(EnumVariable.coeff), 1, 1), EquationUnitSystem);

            AddEquation(v);
            // Unlike the other checks, the code part here is fixed to "BS 1-1" with no virtual
            // override.
            AddReference("BS 1-1", "9.5.3 (3)");
        }
    }
}
