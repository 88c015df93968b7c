/*
 * Renders the ÖNORM 9.2.2 (5) minimum shear reinforcement ratio check as one inline document
 * equation with its clause reference. Both constructors lead to PresentEquation. One takes the
 * first MinShearRatioEC_ONORM_VM from a detailing-rules result, and the other is given the view
 * model directly. PresentEquation builds a tree of LaTeX document nodes from the view model's
 * values and adds a constant multiplier when the equation unit system is metric. It then registers
 * the equation and the reference on the base HtmlEquation.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.2.2 (5) with another formula
    /// </summary>
    public class Ec_ONORM_9_2_2_5_Equation : HtmlEquation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_2_2_5_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // If no result in the list matches, the pattern test fails, and this instance gets
            // neither an equation nor a reference.
            if (detailingRulesResultVM.Results.Find(c => c is MinShearRatioEC_ONORM_VM) is MinShearRatioEC_ONORM_VM vm)
            {
                PresentEquation(vm);
            }
        }

        /// <summary>
        /// Constructor EC_ONORM_9_2_2_5_Equation 
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="documentSettings"></param>
        /// <param name="variables"></param>
        public Ec_ONORM_9_2_2_5_Equation(MinShearRatioEC_ONORM_VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        #endregion

        #region Methods

        private void PresentEquation(MinShearRatioEC_ONORM_VM vm)
        {
            // The fraction's upper part is 0.15·fctm/fyd, with the constant shown to 2 decimals.
            // The lower part is Asw divided by the parenthesised product bw·sin(α). The sin node
            // also gets a second argument of 1, which DocumentLaTeXSin interprets.
            IDocumentValue valueFormula =
                new DocumentLaTeXfraction(
                    new DocumentLaTeXDivide(
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.zero), 0.15, 2),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fctm)
                        ),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd)
                    ),
                    new DocumentLaTeXDivide(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), vm.Asw),
                        new DocumentLaTeXparen(
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), vm.Bw),
                                new DocumentLaTeXSin(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha),
                                    1
                                )
                            )
                        )
                    )
                );


            // This defaults to the bare fraction, so non-metric documents show the formula without
            // the extra factor.
            IDocumentValue suffixResultFormula = valueFormula;
            if (_equationUnitSystem == IxveTix.UnitSystem.METRIC)
            {
                // In metric only, the fraction is multiplied by a displayed constant "10", built
                // as a DocumentKConstantValue with a true flag.
                suffixResultFormula = new DocumentLaTeXTimes(
                    valueFormula,
                    new DocumentKConstantValue(
                        Variables.Variable(EnumVariable.zero),
                        "10",
                        true

                        )
                    );
            }

            // The left side is the check value, and the right side passes through
            // AppendPercentageFactor before display. The unit-system argument given here is fixed
            // to METRIC.
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.checkValue), vm.CheckValue),
                        AppendPercentageFactor(Variables, suffixResultFormula),
                        IxveTix.UnitSystem.METRIC
                        );
            AddEquation(documentEquationInLine);
            // The reference is added after the equation, so both appear in the document for this
            // check.
            AddReference("ÖNORM 1-1", "9.2.2 (5)");
        }

        #endregion
    }
}
