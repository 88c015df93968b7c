/*
 * Maps a raw command string to an application command value.
 */
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Abstract.AppRun
{
    public interface IXEP_CommandParser
    {
        XEP_eAppCommands Run(string command);
    }
}
