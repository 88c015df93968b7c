/*
 * Dispatches one application command. It first has the preparator read the add data repository
 * from its file and stores that repository in the context. It then hands the context to the XML
 * runner for calculate and check commands, or to the picture runner for the two preview commands.
 * Any other command type, including Unknown, raises NotImplementedException through
 * XEP_Exceptions.
 */
using System;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.Calculator;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using PrideLor.Exceptions;


namespace XEP_AddDataCalculator.Concrete.AppRun;

public class XEP_AppCommandRunner : IXEP_AppCommandRunner
{
	private readonly IXEP_AddDataPreparator m_preparator;

	private readonly IXEP_AppRunnerXml m_runnerXml;

	private readonly IXEP_AppRunnerPicture m_runnerPicture;

	public XEP_AppCommandRunner(IXEP_AddDataPreparator preparator, IXEP_AppRunnerXml runner, IXEP_AppRunnerPicture runnerPicture)
	{
		m_preparator = preparator;
		m_runnerPicture = runnerPicture;
		m_runnerXml = runner;
	}

	public XEP_eAppCommandResults RunCommand(IXEP_AppCommandContext context)
	{
		// The read happens before the switch, so every command reads the repository file first,
		// even one that ends in the default branch.
		m_preparator.ReadAddDataRepository();
		context.AddDataRepository = m_preparator.AddDataRepo;

		switch(context.CommandType)
		{
			// The calculate commands of the pipe check the add data and write the results XML.
			case XEP_eAppCommands.e_CALCULATE_BRIEF:
			case XEP_eAppCommands.e_CALCULATE_STANDARD:
			case XEP_eAppCommands.e_CALCULATE_DETAILED:
			case XEP_eAppCommands.CheckSectionAddData:
				return m_runnerXml.RunCommand(context);
			case XEP_eAppCommands.PreviewShape:
				return m_runnerPicture.RunCommand(context); 
			case XEP_eAppCommands.PreviewLongitLayout:
				return m_runnerPicture.RunCommand(context);
			default:
				XEP_Exceptions.Throw<NotImplementedException>("Not implemented !");
				return XEP_eAppCommandResults.Stop;
		}
	}
}
