/*
 * Renders the UNE 8.2 (2) minimum clear spacing check for longitudinal bars as an inline equation.
 * Both constructors lead to PresentEquation; the detailing-rules one does so only when a
 * MinLongReinfSpacingVM is present. PresentEquation builds the three candidates of a max
 * expression region by region: a bar-diameter term, an aggregate-size term and a minimum chosen by
 * unit system. It then shows the check value as that maximum divided by the actual gap.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check ec_UNE_8_2_2
    /// </summary>
    public class Ec_UNE_8_2_2_Equation : HtmlEquation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check ec_UNE_8_2_2
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_UNE_8_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find(c => c is MinLongReinfSpacingVM) is MinLongReinfSpacingVM vm)
            {
                PresentEquation(vm);
            }
        }

        /// <summary>
        /// Constructor document EC check ec_UNE_8_2_2
        /// </summary>
        /// <param name="vm">MinLongReinfSpacingVM</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_UNE_8_2_2_Equation(MinLongReinfSpacingVM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method PresentEquation
        /// </summary>
        /// <param name="vm">MinLongReinfSpacingVM</param>
        private void PresentEquation(MinLongReinfSpacingVM vm)
        {
            IDocumentValue element6Parts1 = null;
        #region 8.2(2) 1st part
        // When K1 equals 1 within 1E-06, the multiplier is left out. For example, K1 = 1.0000005
        // shows just D, while K1 = 1.2 shows kappa·D.
        if (Numeric.AreEquals(vm.K1, 1, 1E-06))
            {
                element6Parts1 =
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.BarDiameter);
            }
            else
            {
                element6Parts1 =
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.kappa), vm.K1),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.BarDiameter)
                        );
            }
            #endregion

        #region 8.2(2) 3rd part
        IDocumentValue element6Parts3 = null;
            // Metric documents show the view model's MinDistance under g_2. Every other unit
            // system shows the fixed constant 20 instead.
            if (_equationUnitSystem == IxveTix.UnitSystem.METRIC)
            {
                element6Parts3 = new DocumentDoubleValue(Variables.Variable(EnumVariable.g_2), vm.MinDistance);
            }
            else
            {
                element6Parts3 = new DocumentConstantValue(Variables.Variable(EnumVariable.zero), 20);
            }
            #endregion

        #region 8.2(2) main formula
        // The right side is max(part 1, g + k4·g, part 3) over gap0, wrapped by
        // AppendPercentageFactor. Here Dg appears under the g symbol, K2 under k4, and vm.Value
        // under gap0.
        DocumentEquationInLine documentEquationInLine =
            new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.checkValue), vm.CheckValue),
                    AppendPercentageFactor(Variables,
                    new DocumentLaTeXfraction(
                        new DocumentLaTeXMax(
                                    element6Parts1,
                                    new DocumentLaTeXPlus(
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.g), vm.Dg),
                                        new DocumentLaTeXTimes(
                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.k4), vm.K2),
                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.g), vm.Dg)
                                            )
                                        ),
                                    element6Parts3
                                ),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.gap0), vm.Value)
                            )
                    ),
                    IxveTix.UnitSystem.METRIC
                    );
            // The reference is added after the equation. Callers reading this instance see both
            // only when PresentEquation ran.
            AddEquation(documentEquationInLine);
            AddReference("UNE 1-1", "8.2 (2)");
            #endregion
        }

        #endregion
    }
}
