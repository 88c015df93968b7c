/*
 * Hosts the calculator as a named-pipe server. The constructor copies buffer size, pipe names and
 * read mode from the input service's pipe settings and registers three callbacks: a read callback
 * that parses each client message and runs it, a result-code callback that hands back and clears
 * the stored outcome, and a stop callback on a second pipe that raises a stopped-by-user event
 * while a calculation is running. Run alternates listening on the stop pipe and the main pipe
 * until a kill command arrives. The fields below carry state between these callbacks.
 */
using Microsoft.Practices.Prism.Logging;
using System;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.Sdf;
using XEP_AddDataCalculator.Concrete.Events;
using GalnoNo.Abstract.Input;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.Pipe;
using RenraLio.Abstract.PipeInfo;
using XEP_Prism.Interfaces;
using XEP_Prism.Extension;

namespace XEP_AddDataCalculator.Concrete.AppRun
{
    public class XEP_Application : IXEP_Application
    {
        #region Private Fields

        private readonly IXEP_TemplatePreparator m_templatePreparator;
        private readonly IXEP_Resolver<IXEP_AppCommandContext> m_resAppCommandContext;
        private readonly String m_name;
        private readonly IXEP_PipeServer m_pipeServer;
        private readonly IXEP_StopMessagePipeServer m_stopPipeServer;
        private readonly IGalnoNo m_inputService;
        private readonly ILoggerFacade m_logger;
        private readonly IXEP_CommandParser m_commandParser;
        private readonly IXEP_AppCommandRunner m_commandRunner;
        private readonly IXEP_CommandResultParser m_commandResultParser;
        /// <summary>
        /// Outcome of the last command, written by the read callback and consumed once by the
        /// result-code callback, which resets it to Ok.
        /// </summary>
        private XEP_eAppCommandResults m_actCommandResult;
        /// <summary>
        /// Set by the kill command; ends the Run loop at its next check.
        /// </summary>
        private Boolean m_isServerKilled;
        /// <summary>
        /// Switched on by a report-info command and never switched back in this class, so every
        /// later calculation gets the client's progress writer.
        /// </summary>
        private Boolean m_reportInfo;
        /// <summary>
        /// True from the start of a calculation until the result code is collected; decides whether
        /// a stop request is acted on.
        /// </summary>
        private Boolean m_calcStarted;
        private readonly XEP_CalculationStoppedByUserEvent m_calculationStopedByUserEventPublisher;

        #endregion Private Fields

        #region Public Constructors

        public XEP_Application(
            IXEP_AppCommandRunner commandRunner,
            IXEP_CommandParser commandParser,
            IGalnoNo inputService,
            IXEP_PipeServer pipeServer,
            IXEP_TemplatePreparator templatePreparator,
            ILoggerFacade logger,
            IXEP_CommandResultParser commandResultParser,
            IXEP_StopMessagePipeServer stopPipeServer,
            IXEP_Resolver<IXEP_AppCommandContext> resAppCommandContext,
            IXEP_EventResolver<XEP_CalculationStoppedByUserEvent> resCalculationStopedByUserEvent
            )
        {
            m_templatePreparator = templatePreparator;
            m_stopPipeServer = stopPipeServer;
            m_reportInfo = false;
            m_resAppCommandContext = resAppCommandContext;
            m_commandResultParser = commandResultParser;
            m_commandRunner = commandRunner;
            m_commandParser = commandParser;
            m_logger = logger;
            m_name = nameof(XEP_Application);
            m_inputService = inputService;
            m_actCommandResult = XEP_eAppCommandResults.Ok;
            m_calculationStopedByUserEventPublisher = resCalculationStopedByUserEvent.Resolve();
            m_isServerKilled = false;
            m_calcStarted = false;
            m_pipeServer = pipeServer;
            m_pipeServer.PipeBufferSize = m_inputService.PipeSetting.PipeBufferSize;
            m_pipeServer.PipeName = m_inputService.PipeSetting.PipeName;
            m_pipeServer.ReadUntilPipeClose = m_inputService.PipeSetting.ReadUntilPipeClose;

            // Each message from the client goes through RunCommand, and its outcome is kept for
            // the result-code callback.
            m_pipeServer.RegistrReadCallBacks((String message, IXEP_PipeInfoWriter progress) =>
            {
                m_logger.Log(m_name, "Callback from client !");
                m_actCommandResult = RunCommand(message, progress);
            });

            m_pipeServer.SetCallBack4ResultCode(() =>
            {
                // Read before the reset, so a second request without a new command reports Ok
                // instead of repeating the old result.
                Int32 res = (Int32)m_actCommandResult;
                m_actCommandResult = XEP_eAppCommandResults.Ok;

                // Collecting the result ends the calculation as far as the stop pipe is concerned;
                // a stop arriving afterwards gets I_CalculationNotStarted.
                m_calcStarted = false;

                return res;
            });

            m_stopPipeServer.PipeBufferSize = m_inputService.PipeSetting.PipeBufferSize;
            m_stopPipeServer.PipeName = m_inputService.PipeSetting.StopPipeName;
            // A stop request only publishes the event; halting the calculation is left to
            // subscribers of XEP_CalculationStoppedByUserEvent.
            m_stopPipeServer.RegistrStopCallBack(() =>
            {
                if (m_calcStarted)
                {
                    m_calculationStopedByUserEventPublisher.Publish(new XEP_CalculationStoppedByUserEventPayload());
                    return XEP_eAppCommandResultsAsync.S_Ok;
                }
                else
                    return XEP_eAppCommandResultsAsync.I_CalculationNotStarted;
            });
        }

        #endregion Public Constructors

        #region Public Methods

        public void Prepare()
        {
            m_templatePreparator.CreateTemplates();
        }

        public void Run()
        {
            // If RunForever is false the body never runs and Run returns without listening. On
            // each pass the stop pipe listens before the main pipe.
            while (m_inputService.PipeSetting.RunForever && !m_isServerKilled)
            {
                m_stopPipeServer.Listen();

                m_pipeServer.Listen();
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Kill and report-info are answered here, unrecognised text is mapped by the result
        /// parser, and every other command goes to the command runner with a freshly resolved
        /// context.
        /// </summary>
        private XEP_eAppCommandResults RunCommand(String command, IXEP_PipeInfoWriter progress)
        {
            m_logger.Log(m_name, "RunCommand -> " + command);
            XEP_eAppCommands commandType = m_commandParser.Run(command);

            m_logger.Log(m_name, string.Format("command type {0}", commandType.ToString()));

            switch (commandType)
            {
                case XEP_eAppCommands.e_KILL:
                    {
                        m_pipeServer.Kill();
                        m_stopPipeServer.Kill();
                        // Setting the flag after both servers are killed lets the Run loop exit on
                        // its next check.
                        m_isServerKilled = true;
                        return XEP_eAppCommandResults.S_ServerKilled;
                    }
                case XEP_eAppCommands.e_ReportInfo:
                    m_reportInfo = true;
                    return XEP_eAppCommandResults.S_ServerReport;

                case XEP_eAppCommands.e_INVALID_COMMAND:
                    // The raw text is passed on so an empty message can be told apart: the result
                    // parser returns e_WrongCommand for an empty string and E_GeneralError
                    // otherwise.
                    return m_commandResultParser.FindCommandResult(command);

                default:
                    {
                        // A new context is resolved per command; only CommandType and, after
                        // report-info, ProgressWriter are set here.
                        IXEP_AppCommandContext context = m_resAppCommandContext.Resolve();

                        context.CommandType = commandType;

                        if (m_reportInfo)
                        {
                            context.ProgressWriter = progress;
                        }

                        // Marked before the runner is called, so a stop request arriving during
                        // the run publishes the event.
                        m_calcStarted = true;
                        m_logger.Log(m_name, "calculation started.");
                        return m_commandRunner.RunCommand(context);
                    }
            }
        }
        #endregion Private Methods
    }
}
