/*
 * Maps exact client message strings to command values. Matching is whole-string and
 * case-sensitive, so any other text, including an empty string, becomes e_INVALID_COMMAND.
 */
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Concrete.AppRun
{
    public class XEP_CommandParser : IXEP_CommandParser
    {
        #region Public Methods

        public XEP_eAppCommands Run(string command)
        {
            return FindCommand(command);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// A null command also falls to the default branch, since a switch on a null string matches
        /// no case label.
        /// </summary>
        private XEP_eAppCommands FindCommand(string command)
        {
            switch (command)
            {
                case "XEP_ADDDATACALULATOR_MSG_CALCULATE_BRIEF":
                    return XEP_eAppCommands.e_CALCULATE_BRIEF;

                case "XEP_ADDDATACALULATOR_MSG_CALCULATE_STANDARD":
                    return XEP_eAppCommands.e_CALCULATE_STANDARD;

                case "XEP_ADDDATACALULATOR_MSG_CALCULATE_DETAILED":
                    return XEP_eAppCommands.e_CALCULATE_DETAILED;

                case "XEP_ADDDATACALULATOR_MSG_KILL":
                    return XEP_eAppCommands.e_KILL;

                case "XEP_ADDDATACALULATOR_MSG_REPORT_INFO":
                    return XEP_eAppCommands.e_ReportInfo;

                // XEP_Application passes this value on to the command result parser together with
                // the original text.
                default:
                    return XEP_eAppCommands.e_INVALID_COMMAND;
            }
        }

        #endregion Private Methods
    }
}
