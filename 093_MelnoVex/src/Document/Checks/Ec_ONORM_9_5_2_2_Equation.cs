using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Document check 9.5.2 (2) 
    /// </summary>
    public class Ec_ONORM_9_5_2_2_Equation : Ec_9_5_2_2_Equation
    {
        #region Constructor

        /// <summary>
        /// Creates a document EC check
        /// </summary>
        /// <param name="detailingRulesResultVM">Check to document</param>
        /// <param name="documentSettings">Document settings</param>
        /// <param name="variables">Variables</param>
        public Ec_ONORM_9_5_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        /// <summary>
        /// Constructor Ec_ONORM_9_5_2_2_Equation 
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="documentSettings"></param>
        /// <param name="variables"></param>
        public Ec_ONORM_9_5_2_2_Equation(MinTotalLongReinfAsEC_UNE_VM vm, DocumentSettings documentSettings, Variables variables)
            : base(vm, documentSettings, variables)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Pick code version
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        protected override string GetEquationCodeVersionVariables(MinTotalLongReinfAsECVM vm)
        {
            // The same code name is returned for every result passed in.
            return "ÖNORM 1-1";
        }

        /// <summary>
        /// The concrete-area coefficient is printed with 4 decimals, so small coefficients do not
        /// round away.
        /// </summary>
        protected override int GetCoeffConcreteAreaNumberOfDigit()
        {
            return 4;
        }

        #endregion
    }
}
