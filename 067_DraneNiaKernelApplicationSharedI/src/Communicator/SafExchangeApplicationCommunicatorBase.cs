/*
 * Connects the application to a pipe server and routes messages both ways. The constructor
 * registers a default callback and four named callbacks on the pipe client; each named callback
 * first stores its message name in lastMsg and then runs its handler. StartAsync opens the pipe
 * and starts listening on a background task, but only when a connection key is set and the query
 * asks for a pipe client. Outgoing user messages are translated through userMessages and held back
 * on a background task until the server sends its registration-ready message. View-state switches
 * update the store, raise events and, in some paths, acknowledge to the server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ApplicationShared.Implementation.Events;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ApplicationShared.Implementation.Communicator
{
    /// <summary>
    /// save handle communication with user and pipe
    /// </summary>
    public class SafExchangeApplicationCommunicatorBase<TInput, TOutput, TShared> : IApplicationCommunicator, INoIocResolve where TInput : SafExchangeInputJsonCoreBase,
            new()
    where TOutput : ApplicationOutputJsonBase,
        new()
        where TShared : class, new()
   
    {
        private readonly IPipeClient pipeClient;
        private readonly IApplicationQuery<TInput, TOutput, TShared, ExchangeCoreResult> query;
        private readonly IApplicationStoreModifier<TInput, TOutput, TShared, ExchangeCoreResult> modificator;
        private readonly IApplicationEventHandlers eventHandlers;
        private readonly ILoggerFacadeEasy logger;
        /// <summary>
        /// Last pipe message seen, from either the default callback or a named one;
        /// HandleIntegration compares it after a context switch.
        /// </summary>
        private string lastMsg = string.Empty;
        /// <summary>
        /// Set by HandleDefaultMsg when the server-ready message arrives and never reset; queued
        /// writes poll it.
        /// </summary>
        private bool isReadyForUserMsg = false;
        /// <summary>
        /// Maps user-level message names to pipe message names; only SafExport is added, in the
        /// constructor.
        /// </summary>
        private readonly IDictionary<string, string> userMessages = new Dictionary<string, string>();
        protected SafExchangeApplicationCommunicatorBase(IApplicationEventHandlers eventHandlers, IApplicationQuery<TInput, TOutput, TShared, ExchangeCoreResult> query, IApplicationStoreModifier<TInput, TOutput, TShared, ExchangeCoreResult> modificator, IPipeClient pipeClient, ILoggerFacadeEasy logger)
        {
            this.eventHandlers = eventHandlers;
            this.query = query;
            this.pipeClient = pipeClient;
            this.logger = logger;
            this.modificator = modificator;
            // Registration happens here, before StartAsync can begin listening.
            this.pipeClient.RegisterDefaultMessageCallback(HandleDefaultMsg);
            this.pipeClient.RegisterMessageCallback(this.pipeClient.IntegrationMsg, () => ActionWithLastMsgSave(HandleIntegration, this.pipeClient.IntegrationMsg));
            this.pipeClient.RegisterMessageCallback(this.pipeClient.ConTextSwitchName, () => ActionWithLastMsgSave(SwitchContext, this.pipeClient.ConTextSwitchName));
            this.pipeClient.RegisterMessageCallback(this.pipeClient.ConTextSwitchShowName, () => ActionWithLastMsgSave(SwitchContextShow, this.pipeClient.ConTextSwitchShowName));
            this.pipeClient.RegisterMessageCallback(SafExchangeInputJsonCoreBase.TortetraJsonExportFinishedPipeMsgName(), () => ActionWithLastMsgSave(HandleIsTortetraExportFinished, SafExchangeInputJsonCoreBase.TortetraJsonExportFinishedPipeMsgName()));
            userMessages.Add(SafExchangeApplicationMessages.SafExport, SafExchangeInputJsonCoreBase.StartTortetraJsonExportPipeMsgName());
        }

        public async Task StartAsync()
        {
            if (IsPipeRun())
            {
                await pipeClient.StartAsync(query.ConnectionKey);
                logger.Log("Client started");
                // The listen task is started without being awaited, so StartAsync returns once the
                // client has started while listening continues in the background.
                Task.Factory.StartNew(async () =>
                {
                    logger.Log("Client ListenAsync");
                    await pipeClient.ListenAsync();
                });
            }
        }

        public void SetApplicationViewState(ApplicationViewState viewState)
        {
            // Returns early when the state is unchanged, so a repeated state sends no pipe
            // message.
            if (query.ApplicationViewState == viewState) return;
            modificator.ApplicationViewState = viewState;
            if (IsPipeRun())
            {
                pipeClient.Write(pipeClient.ConTextSwitchName);
            }
        }

        public void UserCallMsg(string msg)
        {
            logger.Log("Pipe msg: " + msg);
            // Unknown messages are only logged; for example "SafExport" is translated to the
            // start-export pipe message before it is written.
            if (userMessages.ContainsKey(msg))
            {
                WriteToPipeWhenIsReadyForUserMsg(userMessages[msg]);
            }
        }

        
        private void HandleDefaultMsg(string msg)
        {
            lastMsg = msg;
            // lastMsg is updated even for blank messages, which are then dropped.
            if (string.IsNullOrWhiteSpace(msg)) return;
            // A progress message has the progress prefix removed and is forwarded as a progress
            // event; Replace removes every occurrence of the prefix, not only the leading one.
            if (msg.StartsWith(pipeClient.ProgressMsg))
            {
                string m=msg.Replace(pipeClient.ProgressMsg, "");
                eventHandlers.CallApplicationEvent(new ApplicationProgressMessageEventPayload(){Message = m});
            }
            if (msg == pipeClient.ServerRegistrationReadyMsg)
            {
                isReadyForUserMsg = true;
            }
        }

        private void ActionWithLastMsgSave(Action callBackAction, string msg)
        {
            lastMsg = msg;
            callBackAction?.Invoke();
        }

        private void HandleIntegration()
        {
            // The input is reread first, so query.Integration reflects the current application
            // input before its flags are checked.
            modificator.ReadApplicationInput();
            var data = query.Integration;
            if (data.IsStartDebuggerDuringMsgHandle)
            {
                Debugger.Launch();
            }

            // Everything below runs only for integration tests, and each step first sleeps
            // MillisecondsTimeout on the callback's thread.
            if (!data.IsIntegrationTest) return;
            if (!string.IsNullOrWhiteSpace(data.TestMessage))
            {
                Thread.Sleep(data.MillisecondsTimeout);
                WriteToPipeWhenIsReadyForUserMsg(data.TestMessage);
            }
            if (!string.IsNullOrWhiteSpace(data.ContextSwitchMsgVerification))
            {
                Thread.Sleep(data.MillisecondsTimeout);
                SwitchContext();
                // SwitchContext leaves lastMsg alone, so this compares against whatever the pipe
                // callbacks last stored, which starts as the integration message name.
                if (data.ContextSwitchMsgVerification == lastMsg)
                {
                    //send feedback to sever that has ended        
                    pipeClient.Write(pipeClient.ConTextSwitchName);
                }
            }
            // The four flags from here on are checked in order and the first one set ends the
            // handler, so at most one of them runs; the test-message and verification steps above
            // may already have run.
            if (data.IsContextSwitch)
            {
                Thread.Sleep(data.MillisecondsTimeout);
                SwitchContext();
                //send feedback to sever that has ended
                pipeClient.Write(pipeClient.ConTextSwitchName);
                return;
            }
            if (data.IsContextSwitchShow)
            {
                Thread.Sleep(data.MillisecondsTimeout);
                SwitchContextShow();
                //send feedback to sever that has ended
               pipeClient.Write(pipeClient.ConTextSwitchName);
                return;
            }
            if (data.IsKillProcess)
            {
                Thread.Sleep(data.MillisecondsTimeout);
                var task = Process.GetCurrentProcess();
                task.Kill();
                return;
            }
            // The same switch as the first flag, but without writing the acknowledgement to the
            // pipe.
            if (data.IsViewStateChangeNoPipeMsg)
            {
                Thread.Sleep(data.MillisecondsTimeout);
                SwitchContext();
            }
        }

        private void WriteToPipeWhenIsReadyForUserMsg(string pipeMsg)
        {
            if (IsPipeRun())
            {
                // The wait runs on a pool task polling every 50 ms, so callers return at once; the
                // message is written only after the ready flag is set, and the task keeps polling
                // until then.
                Task.Factory.StartNew(() =>
                {
                    while (!isReadyForUserMsg)
                    {
                        Thread.Sleep(50);
                    }
                    pipeClient.Write(pipeMsg);
                });
            }
        }

        private void SwitchContext()
        {
            SwitchContextInternal(GetSwitchedViewState());
        }


        private void SwitchContextShow()
        {
            SwitchContextInternal(ApplicationViewState.WindowRun);
        }

        private void SwitchContextInternal(ApplicationViewState state)
        {
            modificator.ReadApplicationInput();
            modificator.ApplicationViewState = state;
            eventHandlers.CallApplicationEvent(new ApplicationViewStatePayload(){ApplicationViewState = state});
            // Only a switch to WindowRun raises the reload event, once synchronously and once
            // through the async call.
            if (state == ApplicationViewState.WindowRun)
            {
                eventHandlers.CallApplicationEvent(new ApplicationReloadEventPayload());
               eventHandlers.CallApplicationEventAsync(new ApplicationReloadEventPayload());
            }
        }

        /// <summary>
        /// Toggles the view state: Minimized gives WindowRun, and any other state gives Minimized.
        /// </summary>
        private ApplicationViewState GetSwitchedViewState()
        {
            return query.ApplicationViewState == ApplicationViewState.Minimized ? ApplicationViewState.WindowRun : ApplicationViewState.Minimized;
        }
        private bool IsPipeRun()
        {
            // Both a non-blank connection key and the start flag are required; StartAsync,
            // SetApplicationViewState and the queued user writes depend on this check.
            return !string.IsNullOrWhiteSpace(query.ConnectionKey) && query.IsStartPipeClient;
        }

        private void HandleIsTortetraExportFinished()
        {
            // re read outer read mode
            modificator.ReadApplicationInput();
            // The input is reread before the exported model file is loaded into the store, and
            // only then are the progress and finished events raised.
            modificator.ReadAdmJsonOutputModelFile();
            
            // to ui modify
            eventHandlers.CallApplicationEvent(new ApplicationProgressMessageEventPayload(){Message = "Done 100%"});
            eventHandlers.CallApplicationEvent(new TortetraModelExportFinishedPayload());
        }
    }
}
