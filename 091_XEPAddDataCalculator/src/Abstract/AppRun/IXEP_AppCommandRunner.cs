/*
 * Runs the command described by a context and returns its result code.
 */
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Abstract.AppRun
{
    public interface IXEP_AppCommandRunner
    {
        XEP_eAppCommandResults RunCommand(IXEP_AppCommandContext context);
    }
}
