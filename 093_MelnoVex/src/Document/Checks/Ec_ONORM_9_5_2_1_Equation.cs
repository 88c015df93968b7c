using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.5.2 (1)
    /// </summary>
    public class Ec_ONORM_9_5_2_1_Equation : Ec_9_5_2_1_Equation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_5_2_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the code name shown with the shared 9.5.2 (1) equation changes here.
        /// </summary>
        protected override string GetCodeReference()
        {
            return "ÖNORM 1-1";
        }

        #endregion
    }
}
