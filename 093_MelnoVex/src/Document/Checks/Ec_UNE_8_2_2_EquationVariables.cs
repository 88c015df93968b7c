/*
 * Lists the inputs behind the UNE 8.2 (2) minimum bar spacing check as separate expressions. The
 * constructor takes the first MinLongReinfSpacingVM in the detailing-rules result and adds four
 * entries in order: the bar diameter as D, Dg as g, K2 as k4 and the measured gap as gap0.
 * GetStringEquation passes the collected list to the base helper
 * GetStringEquationUsingStringBuilder.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document variables check ec_UNE_8_2_2
    /// </summary>
    public class Ec_UNE_8_2_2_EquationVariables : HtmlEquation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC variables check ec_UNE_8_2_2
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_UNE_8_2_2_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Without a match nothing is added, so the list handed to the string helper is empty.
            if (detailingRulesResultVM.Results.Find(c => c is MinLongReinfSpacingVM) is MinLongReinfSpacingVM vm)
            {
                // The symbols match those used in the main 8.2 (2) equation, so each listed value
                // lines up with a term there.
                DocumentExpressValue expressValue = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.BarDiameter),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(expressValue);


                expressValue = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.g), vm.Dg),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(expressValue);

                expressValue = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.k4), vm.K2),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(expressValue);

                expressValue = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.gap0), vm.Value),
                    IxveTix.UnitSystem.METRIC
                    );
                AddEquation(expressValue);
            }
        }

        #endregion

        #region Methods
        public override string GetStringEquation()
        {
            // Joining and separators come from the base helper, unlike the ÖNORM 9.5.2 (1)
            // variables class, which joins its entries itself.
            return GetStringEquationUsingStringBuilder(equations);
        }

        #endregion
    }
}
