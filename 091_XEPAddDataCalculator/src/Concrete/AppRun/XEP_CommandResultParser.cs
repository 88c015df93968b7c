/*
 * Chooses the error code for a message the command parser did not recognise: an empty string gives
 * e_WrongCommand, anything else gives E_GeneralError.
 */
using System;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Concrete.AppRun
{
    public class XEP_CommandResultParser : IXEP_CommandResultParser
    {
        #region Public Methods

        public XEP_eAppCommandResults FindCommandResult(String command)
        {
            switch (command)
            {
                case "":
                    return XEP_eAppCommandResults.e_WrongCommand;

                default:
                    // A null command also ends here.
                    return XEP_eAppCommandResults.E_GeneralError;
            }
        }

        #endregion Public Methods
    }
}
