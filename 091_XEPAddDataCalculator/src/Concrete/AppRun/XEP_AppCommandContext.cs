/*
 * Holds one command request: the command type set by the caller, a progress writer, and the add
 * data repository that the command runner fills in before dispatching.
 */
using XEP_AddDataCalculator.Abstract.AppRun;
using GalnoNo.Abstract.Repository;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.PipeInfo;


namespace XEP_AddDataCalculator.Concrete.AppRun;

public class XEP_AppCommandContext : IXEP_AppCommandContext
{
	public XEP_AppCommandContext()
	{
		CommandType = XEP_eAppCommands.Unknown;
	}

	public XEP_eAppCommands CommandType { get; set; }

	public IXEP_PipeInfoWriter ProgressWriter { get; set; }

	public IXEP_AddDataRepository AddDataRepository { get; set; }
}
