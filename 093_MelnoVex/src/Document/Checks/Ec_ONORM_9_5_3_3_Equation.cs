using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.5.3 (3) 
    /// </summary>
    public class Ec_ONORM_9_5_3_3_Equation : Ec_9_5_3_3_Equation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_5_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Code version shown with the variables
        /// </summary>
        protected override string GetEquationCodeVersionVariables()
        {
            // Only the code name shown beside the variables differs from the shared check.
            return "ÖNORM 1-1";
        }

        #endregion
    }
}
