/*
 * Renders the ÖNORM 9.2.2 (6) maximum shear stirrup spacing check. The detailing-rules constructor
 * searches for a MaxShearStirrupsDistanceECVM, which also matches derived types; the other
 * constructor takes the view model directly. PresentEquation chooses between two forms. One is an
 * ÖNORM-specific formula that adds an upper cap inside a min with the shared base formula. The
 * other is the plain equation produced by MaxShearStirrupsDistanceEquation.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.2.2 (6) with another formula
    /// </summary>
    public sealed class Ec_ONORM_9_2_2_6_Equation : HtmlEquation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_2_2_6_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The "is" test also accepts subclasses, so an ÖNORM view model found here still
            // reaches the ÖNORM branch in PresentEquation.
            if (detailingRulesResultVM.Results.Find(c => c is MaxShearStirrupsDistanceECVM) is MaxShearStirrupsDistanceECVM vm)
            {
                PresentEquation(vm);
            }
        }

        /// <summary>
        /// Constructor EC_ONORM_9_2_2_6_Equation 
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="documentSettings"></param>
        /// <param name="variables"></param>
        public Ec_ONORM_9_2_2_6_Equation(MaxShearStirrupsDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        #endregion

        #region Methods

        private void PresentEquation(MaxShearStirrupsDistanceECVM vm)
        {
            // The ÖNORM branch needs both the derived type and a nonzero MaxDistance. For example,
            // an ÖNORM view model with MaxDistance 0, or a plain base-type view model, falls
            // through to the shared equation.
            if (vm is MaxShearStirrupsDistanceEC_ONORM_VM vmONORM && !Numeric.IsZero(vmONORM.MaxDistance))
            {
                // This shows check value = Value / min(base formula, max), with the cap printed to
                // 2 decimals, wrapped by AppendPercentageFactor.
                DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.checkValue), vm.CheckValue),
                    AppendPercentageFactor(Variables, new DocumentLaTeXfraction(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Value), vm.Value),
                        new DocumentLaTeXMin(
                            MaxShearStirrupsDistanceEquation.GetBaseFormula(vm, Variables),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.max), vmONORM.MaxDistance, 2)
                        ))),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(documentEquationInLine);
                AddReference("ÖNORM 1-1", "9.2.2 (6)");
            }
            else
            {
                // Here the whole equation comes from MaxShearStirrupsDistanceEquation. Only the
                // clause reference, the same in both branches, is added in this class.
                DocumentEquationInLine documentEquationInLine = MaxShearStirrupsDistanceEquation.PresentEquation(vm, Variables);
                AddEquation(documentEquationInLine);
                AddReference("ÖNORM 1-1", "9.2.2 (6)");
            }
        }

        #endregion
    }
}
