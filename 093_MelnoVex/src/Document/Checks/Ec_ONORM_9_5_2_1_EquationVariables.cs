/*
 * Lists the input values of the ÖNORM 9.5.2 (1) minimum column longitudinal bar diameter check as
 * separate expressions rather than one equation. When the detailing-rules result holds a
 * MinColumnLongReinfDiameterEC_ONORM_VM, the constructor adds three entries in a fixed order: the
 * limit, then the value, then H. GetStringEquation joins the stored entries into one string.
 */
using MelnoVex.Results;
using System.Text;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.5.2 (1)
    /// </summary>
    public class Ec_ONORM_9_5_2_1_EquationVariables : HtmlEquation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_5_2_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Without a matching result the equation list stays empty, and GetStringEquation then
            // returns an empty string.
            if (detailingRulesResultVM.Results.Find(c => c is MinColumnLongReinfDiameterEC_ONORM_VM) is MinColumnLongReinfDiameterEC_ONORM_VM vm)
            {
                // LimitValue is shown under the MinBarDiameter symbol, and Value under D.
                DocumentExpressValue expressValue = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.MinBarDiameter), vm.LimitValue),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(expressValue);


                expressValue = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.Value),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(expressValue);

                expressValue = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.H), vm.H),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(expressValue);
            }
        }

        #endregion

        #region Methods
        public override string GetStringEquation()
        {
            StringBuilder equation = new StringBuilder();

            foreach (var item in equations)
            {
                // Every entry is followed by a TeX semicolon and a space, so the result ends with
                // a trailing separator. For example, entries a, b and c give "a; b; c; ".
                equation.Append(item.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            }

            return equation.ToString();
        }

        #endregion
    }
}
