/*
 * Renders the ÖNORM 9.2.3 (3) maximum torsion stirrup spacing check as an inline equation. The
 * detailing-rules constructor continues only for a MaxTorsionStirrupsDistanceEC_ONORM_VM. The
 * second constructor accepts the broader MaxTorsionStirrupsDistanceECVM type. PresentEquation
 * writes the check value as the actual value divided by the smallest of three spacing limits, then
 * attaches the clause reference.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.2.3 (3) with another formula
    /// </summary>
    public class Ec_ONORM_9_2_3_3_Equation : HtmlEquation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_2_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The search here is for the ÖNORM type itself, so a result of the plain base type
            // produces no equation.
            if (detailingRulesResultVM.Results.Find(c => c is MaxTorsionStirrupsDistanceEC_ONORM_VM) is MaxTorsionStirrupsDistanceEC_ONORM_VM vm)
            {
                PresentEquation(vm);
            }
        }

        /// <summary>
        /// Constructor Ec_ONORM_9_2_3_3_Equation 
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="documentSettings"></param>
        /// <param name="variables"></param>
        public Ec_ONORM_9_2_3_3_Equation(MaxTorsionStirrupsDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        #endregion

        #region Methods

        private void PresentEquation(MaxTorsionStirrupsDistanceECVM vm)
        {
            // The view model is cast to the ÖNORM type to reach MaxDistance, which is used as the
            // third limit below.
            MaxTorsionStirrupsDistanceEC_ONORM_VM vmONORM = vm as MaxTorsionStirrupsDistanceEC_ONORM_VM;

            // The right side is Value / min(u/8, 0.75·d·(1 + cot α), max). The constants 8 and 1
            // use default formatting, while 0.75 and max are shown to 2 decimals. Example: with u
            // = 800, d = 400 and α = 90°, cot α is 0, so the displayed terms become min(100, 300,
            // max).
            DocumentEquationInLine documentEquationInLine =
            new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.checkValue), vm.CheckValue),
                AppendPercentageFactor(Variables, new DocumentLaTeXfraction(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Value), vm.Value),
                    new DocumentLaTeXMin(
                        new DocumentLaTeXDivide(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.U), vm.U),
                                new DocumentConstantValue(Variables.Variable(EnumVariable.zero), 8)
                            ),
                        new DocumentLaTeXTimes(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.zero), 0.75, 2),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D),
                                new DocumentLaTeXparen(
                                    new DocumentLaTeXPlus(
                                        new DocumentConstantValue(Variables.Variable(EnumVariable.zero), 1),
                                        new DocumentLaTeXCot(
                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha),
                                            1
                                        )
                                    )
                                )
                        ),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.max), vmONORM.MaxDistance, 2)
                    ))),
                IxveTix.UnitSystem.METRIC
                );
            // The equation is added before the reference, the same order as the other checks.
            AddEquation(documentEquationInLine);
            AddReference("ÖNORM 1-1", "9.2.3 (3)");
        }

        #endregion
    }
}
