using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check ec_UNE_9_2_1_1_1
    /// </summary>
    public class Ec_UNE_9_2_1_1_1_Equation : HtmlEquation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check 9.2.1.1(1)
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_UNE_9_2_1_1_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find(c => c is MinReinfAreaEC_UNE_VM) is MinReinfAreaEC_UNE_VM vm)
            {
                PresentEquation(vm);
            }
        }

        /// <summary>
        /// Constructor Ec_UNE_9_2_1_1_1
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="documentSettings"></param>
        /// <param name="variables"></param>
        public Ec_UNE_9_2_1_1_1_Equation(MinReinfAreaEC_UNE_VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        #endregion

        #region Methods

        private void PresentEquation(MinReinfAreaEC_UNE_VM vm)
        {
            DocumentEquationInLine documentEquationInLine;

            // This left side, the check value, is shared by both branches.
            var leftHalf = new DocumentDoubleValue(Variables.Variable(EnumVariable.checkValue), vm.CheckValue);

            // The short form applies only when Value and LimitValue are both zero and CheckValue
            // is above 1. For example, Value 0, LimitValue 0 and CheckValue 1.5 shows 1.5 with one
            // decimal, while CheckValue 0.8 goes to the full formula.
            if (Numeric.IsZero(vm.Value) && Numeric.IsZero(vm.LimitValue) && Numeric.IsMore(vm.CheckValue, 1))
            {
                documentEquationInLine =
                    new DocumentEquationInLine(
                        leftHalf,
                        AppendPercentageFactor(Variables, new DocumentConstantValue(Variables.Variable(EnumVariable.zero), vm.CheckValue, 1)),
                        IxveTix.UnitSystem.METRIC
                    );

                AddEquation(documentEquationInLine);
            }
            else
            {
                var w = new DocumentDoubleValue(Variables.Variable(EnumVariable.W), vm.W);
                // vm.H is multiplied by 0.8 before it is shown under h0, so the displayed number
                // differs from H. For example, H = 500 shows 400.
                var h = new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), vm.H * 0.8);
                var fctm = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm_fl), vm.Fctm_fl);
                var fsk = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd);
                // A displayed constant "10000", built with the true flag and used only in the
                // metric form of the right side.
                var mmM3 = new DocumentKConstantValue(Variables.Variable(EnumVariable.zero), "10000", true);
                var as0 = new DocumentDoubleValue(Variables.Variable(EnumVariable.As0), vm.Value);

                // The numerator is (W/h0 · fctm_fl/fyd) in parentheses. The local named fsk holds
                // Fyd and is shown under the Fyd symbol.
                IDocumentValue rightHalfNumerator =
                    new DocumentLaTeXparen(
                        new DocumentLaTeXTimes(
                            new DocumentLaTeXfraction(
                                w,
                                h
                                ),
                            new DocumentLaTeXfraction(
                                fctm,
                                fsk
                                )
                            )
                        );

                IDocumentValue rightHalf;

                // The metric form multiplies the numerator by the constant before dividing by As0.
                // Other unit systems divide the bare numerator by As0.
                if (_equationUnitSystem == IxveTix.UnitSystem.METRIC)
                {
                    rightHalf = new DocumentLaTeXDivide(
                                    new DocumentLaTeXTimes(
                                        rightHalfNumerator,
                                        mmM3
                                        ),
                                    as0
                                    );
                }
                else
                {
                    rightHalf = new DocumentLaTeXDivide(
                                    rightHalfNumerator,
                                    as0
                                    );
                }

                // In the metric case the finished ratio goes through AppendPercentageFactor and is
                // added as the equation beside the check value.
                if (_equationUnitSystem == IxveTix.UnitSystem.METRIC)
                {
                    documentEquationInLine =
                        new DocumentEquationInLine(
                            leftHalf,
                            AppendPercentageFactor(Variables, rightHalf),
                            IxveTix.UnitSystem.METRIC
                            );

                    AddEquation(documentEquationInLine);
                }
                else if(_equationUnitSystem == IxveTix.UnitSystem.METRIC)
                {
                    documentEquationInLine =
                        new DocumentEquationInLine(
                            leftHalf,
                            AppendPercentageFactor(Variables, rightHalf),
                            IxveTix.UnitSystem.METRIC
                            );

                    AddEquation(documentEquationInLine);
                }
            }

            // The clause reference is added after the branch selection, whichever form was taken.
            AddReference("UNE 1-1", "9.2.1.1 (1)");
        }

        #endregion
    }
}
