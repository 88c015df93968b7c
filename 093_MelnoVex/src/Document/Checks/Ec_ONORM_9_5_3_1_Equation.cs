using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.5.3 (1) 
    /// </summary>
    public class Ec_ONORM_9_5_3_1_Equation : Ec_9_5_3_1_Equation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_5_3_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// The 9.5.3 equation reuses the shared formula but is cited from ÖNORM 2.
        /// </summary>
        protected override string GetCodeReference()
        {
            return "ÖNORM 2";
        }

        /// <summary>
        /// The chapter number differs from the class name: this check is cited as 9.5.3 (101).
        /// </summary>
        protected override string GetCodeChapter()
        {
            return "9.5.3 (101)";
        }

        #endregion
    }
}
