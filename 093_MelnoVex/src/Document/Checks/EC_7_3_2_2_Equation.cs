/*
 * Builds the Eurocode 7.3.2 (2) minimum reinforcement check for crack width. GetAsMinDocumentValue
 * forms the numerator Kc·K·Fce_eff·Act. When prestress is present, it subtracts a prestress term
 * and floors the result at zero. When AllLayersFyk is nonzero, it also divides by that value.
 * PresentEquation divides this numerator by a limit whose form depends on AllLayersFyk, applies a
 * metric factor and sets the check value equal to the result. Ec_7_3_2_2_AsMin_Equation reuses the
 * same numerator.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec_7_3_2_2_Equation : HtmlEquation
    {
        public Ec_7_3_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var code = detailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthVM) as MinLongReinfAsForCrackWidthVM;
            if (code != null)
            {
                PresentEquation(code);
            }
        }
        public Ec_7_3_2_2_Equation(MinLongReinfAsForCrackWidthVM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }


        private void PresentEquation(MinLongReinfAsForCrackWidthVM vm)
        {

            var topEquation = GetAsMinDocumentValue(vm, Variables);

            IDocumentValue frcaf = null;
            // With AllLayersFyk zero, the denominator is LimitValue itself under the s_req_c2r_c2s
            // label. Metric output multiplies by the constant 1000, which is given as text.
            if (Numeric.IsZero(vm.AllLayersFyk))
            {
                var equafraction = new DocumentLaTeXfraction(
                        topEquation,
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.s_req_c2r_c2s), vm.LimitValue));
                IDocumentValue rightSide = equafraction;

                if (_equationUnitSystem == UnitSystem.METRIC)
                {
                    DocumentKConstantValue DocConstValue = new DocumentKConstantValue(Variables.Variable(EnumVariable.MULT), "1000", true);

                    rightSide = new DocumentLaTeXTimes(equafraction, DocConstValue);
                }
                frcaf = AppendPercentageFactor(Variables, rightSide);
            }
            else
            {
                // Otherwise the denominator is LimitValue divided by AllLayersFyk under the ra
                // label; for example, 500 over 250 gives 2. In this case the numerator is also
                // divided by AllLayersFyk, and metric output multiplies by 10000.
                var percent = vm.LimitValue / vm.AllLayersFyk;
                var equafraction = new DocumentLaTeXfraction(
                        topEquation,
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.ra), percent));
                IDocumentValue rightSide = equafraction;

                if (_equationUnitSystem == UnitSystem.METRIC)
                {
                    DocumentKConstantValue DocConstValue = new DocumentKConstantValue(Variables.Variable(EnumVariable.MULT), 10000, 0, true);

                    rightSide = new DocumentLaTeXTimes(equafraction, DocConstValue);
                }
                frcaf = AppendPercentageFactor(Variables, rightSide);
            }

            DocumentEquationInLine inLine = null;
            // Both branches put CheckValue on the left and frcaf on the right. Any prestress term
            // already sits inside the numerator of frcaf.
            if (Numeric.IsZero(vm.PrestressingEffect))
            {
                inLine = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK_VALUE), vm.CheckValue),
                    frcaf);
            }
            else
            {
                inLine = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK_VALUE), vm.CheckValue),
                    frcaf);
            }
            AddEquation(inLine);
            AddReference("1-1", "7.3.2 (2)");
        }

        /// <summary>
        /// Public and static, so Ec_7_3_2_2_AsMin_Equation prints the same numerator. The caller's
        /// Variables supplies every label.
        /// </summary>
        public static IDocumentValue GetAsMinDocumentValue(MinLongReinfAsForCrackWidthVM vm, Variables Variables)
        {
            DocumentDoubleValue Kc = new DocumentDoubleValue(Variables.Variable(EnumVariable.Kc), vm.Kc);
            IDocumentValue K = new DocumentDoubleValue(Variables.Variable(EnumVariable.K), vm.K);
            // The value comes from Fce_eff, while the label is the Fctm variable.
            IDocumentValue fctm_eff = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fce_eff);
            IDocumentValue act = new DocumentDoubleValue(Variables.Variable(EnumVariable.ActUsed), vm.Act);
            IDocumentValue preStres = new DocumentDoubleValue(Variables.Variable(EnumVariable.PrestCrit), vm.PrestressingEffect);

            IDocumentValue doubleValue = new DocumentLaTeXTimes(Kc, K, fctm_eff, act);

            IDocumentValue topEquation = null;
            // A zero PrestressingEffect prints the plain product. Otherwise the expression is
            // max(product − PrestressingEffect·0.001, 0), with the zero printed with one decimal.
            if (Numeric.IsZero(vm.PrestressingEffect))
            {
                topEquation = doubleValue;
            }
            else
            {
                DocumentKConstantValue DocConstValue2 = new DocumentKConstantValue(Variables.Variable(EnumVariable.MULT), 0.001, 3, true);

                var topdivide = new DocumentLaTeXMinus(doubleValue, new DocumentLaTeXTimes(preStres, DocConstValue2));
                var zero = new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), 0, 1);


                topEquation = new DocumentLaTeXMax(topdivide, zero);
            }


            // A nonzero AllLayersFyk divides the numerator under the SigmaS label. A zero
            // AllLayersFyk returns the numerator undivided.
            if (Numeric.IsZero(vm.AllLayersFyk))
            {
                return topEquation;
            }
            else
            {
                return new DocumentLaTeXDivide(topEquation, new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS), vm.AllLayersFyk));
            }

        }
    }
}
