/*
 * Renders the stirrup factor αs for a column as an inline equation. The left side is the already
 * computed vm.AlphaS, and the right side shows its formula with the input values filled in. The
 * constructor takes the first MaxStirrupsDistanceColumnEC_BS_VM from the detailing results and
 * passes it to PresentEquation. PresentEquation picks the rectangular or circular form, adds the
 * equation, then adds the BS 1-1 9.5.3 (3) reference.
 */
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Document;
    using MelnoVex.Results;

    public class Ec_BS_9_5_3_3_Alpha_S_Equation : HtmlEquation
    {
        public Ec_BS_9_5_3_3_Alpha_S_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // List.Find returns the first matching result or null, and the `as` cast yields null
            // for a missing result, so without such a result no equation or reference is added.
            MaxStirrupsDistanceColumnEC_BS_VM vm = detailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnEC_BS_VM) as MaxStirrupsDistanceColumnEC_BS_VM;
            if (vm != null)
            {
                PresentEquation(vm);
            }
        }

        private void PresentEquation(MaxStirrupsDistanceColumnEC_BS_VM vm)
        {
            DocumentEquationInLine equation = null;

            // Rectangular section: αs = (1 − s/(2·b0))·(1 − s/(2·h0)); for example s = 100, b0 =
            // 400 and h0 = 300 give 0.875 · 0.833 ≈ 0.729.
            if (vm.IsRectangle)
            {
                equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaS_min), vm.AlphaS),
                new DocumentLaTeXTimes(new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 1), new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.S), vm.S), new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.b0), vm.B0)))))),
                new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 1), new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.S), vm.S), new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), vm.H0))))))));
            }
            else
            {
                // Circular section: αs = (1 − s/(2·D0))², so s = 100 and D0 = 400 give 0.875² ≈
                // 0.766. Only the display tree is built here; the constants 1 and 2 are emitted as
                // DocumentConstantValue nodes, and the number on the left is read from vm, not
                // recomputed.
                equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaS_min), vm.AlphaS),
                new DocumentLaTeXPower(new DocumentLaTeXparen(
                new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 1), new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.S), vm.S), new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.D0), vm.D0)))))),
                new DocumentConstantValue(Variables.Variable(EnumVariable.Times), 2)));
            }

            AddEquation(equation);
            AddReference("BS 1-1", "9.5.3 (3)");
        }
    }
}
