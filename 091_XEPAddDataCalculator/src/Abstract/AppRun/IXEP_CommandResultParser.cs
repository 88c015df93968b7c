/*
 * Maps an unrecognised command string to the result code returned for it.
 */
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Abstract.AppRun
{
    public interface IXEP_CommandResultParser
    {
        XEP_eAppCommandResults FindCommandResult(string command);
    }
}
