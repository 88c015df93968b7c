/*
 * Carries one command's inputs: the parsed command type, the add-data repository and a progress
 * writer for reporting back.
 */
using GalnoNo.Abstract.Repository;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.PipeInfo;

namespace XEP_AddDataCalculator.Abstract.AppRun
{
    public interface IXEP_AppCommandContext
    {
        IXEP_AddDataRepository AddDataRepository { get; set; }

        XEP_eAppCommands CommandType { get; set; }

        IXEP_PipeInfoWriter ProgressWriter { get; set; }
    }
}
