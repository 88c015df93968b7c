/*
 * Connects the application to a pipe client. The constructor registers handlers for the
 * integration, context-switch, show and export-finished messages and maps the user key "SafExport"
 * to the export-start message. StartAsync connects with the context's connection key and leaves
 * listening to a background task. Each incoming message is recorded in lastMsg before its handler
 * runs. Outgoing user messages wait on a background task until the server's registration-ready
 * message has arrived. View-state changes are stored in the store service and announced through
 * the event handlers, and a context-switch message is written back when the pipe is in use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

using GarveNor.CodeContracts;

using DraneNia.Kernel.ApplicationShared.Implementation.Events;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.SafExchange.Core.Implementation.Application;

namespace DraneNia.SafExchange.Core.Implementation.Communication
{
  internal sealed class ApplicationCommunicator : IApplicationCommunicator
  {
    /// <summary>
    /// Set by HandleDefaultMsg on the server's registration-ready message and never cleared; queued
    /// user messages poll it before writing.
    /// </summary>
    private bool isReadyForUserMsg;
    /// <summary>
    /// Holds the most recent message seen, default or named; HandleIntegration compares it with the
    /// expected verification message.
    /// </summary>
    private string lastMsg = string.Empty;
    private readonly IPipeClient pipeClient;
    private readonly IApplicationStoreService storeService;
    private readonly IApplicationEventHandlers eventHandlers;
    private readonly ISafExchangeFileReaderWriter fileReaderWriter;
    private readonly ILoggerFacadeEasy logger;

    /// <summary>
    /// Maps script-facing keys to pipe message names; UserCallMsg drops keys that are not in this
    /// map.
    /// </summary>
    private readonly IDictionary<string, string> userMessages = new Dictionary<string, string>();

    public ApplicationCommunicator(IApplicationEventHandlers eventHandlers, IApplicationStoreService storeService, ISafExchangeFileReaderWriter fileReaderWriter,
      IIocAdapter<IPipeClient> pipeClient, IIocAdapter<ILoggerFacadeEasy> logger)
    {
      this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
      this.fileReaderWriter = Guard.IsNotNull(fileReaderWriter, nameof(fileReaderWriter));
      this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
      this.pipeClient = Guard.IsNotNull(pipeClient, nameof(pipeClient)).GetServiceProxy();
      this.logger = Guard.IsNotNull(logger, nameof(logger)).GetServiceProxy();
      this.pipeClient.RegisterDefaultMessageCallback(HandleDefaultMsg);
      // Each named callback goes through ActionWithLastMsgSave, so lastMsg holds the name of the
      // message being handled.
      this.pipeClient.RegisterMessageCallback(this.pipeClient.IntegrationMsg, () =>
      {
        ActionWithLastMsgSave(HandleIntegration, this.pipeClient.IntegrationMsg);
      });

      this.pipeClient.RegisterMessageCallback(this.pipeClient.ConTextSwitchName, () =>
      {
        ActionWithLastMsgSave(SwitchContext, this.pipeClient.ConTextSwitchName);
      });
      this.pipeClient.RegisterMessageCallback(this.pipeClient.ConTextSwitchShowName, () =>
      {
        ActionWithLastMsgSave(SwitchContextShow, this.pipeClient.ConTextSwitchShowName);
      });

      this.pipeClient.RegisterMessageCallback(SafExchangeInputJsonCoreBase.TortetraJsonExportFinishedPipeMsgName(), () =>
      {
        ActionWithLastMsgSave(HandleIsTortetraExportFinished, SafExchangeInputJsonCoreBase.TortetraJsonExportFinishedPipeMsgName());
      });

      userMessages.Add("SafExport", SafExchangeInputJsonCoreBase.StartTortetraJsonExportPipeMsgName());
    }

    private void HandleDefaultMsg(string msg)
    {
      // lastMsg is updated even for a blank message, before the early return.
      lastMsg = msg;
      if (string.IsNullOrWhiteSpace(msg))
      {
        return;
      }

      if (msg.StartsWith(pipeClient.ProgressMsg))
      {
        // Replace removes every occurrence of the prefix, e.g. with prefix "P:" the message
        // "P:40%" yields "40%".
        var message = msg.Replace(pipeClient.ProgressMsg, "");
        eventHandlers.CallApplicationEvent(new ApplicationProgressMessageEventPayload { Message = message });
      }

      // Both checks are independent; a message matching neither is only recorded.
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

    /// <summary>
    /// Only for test. Called only from pipeClient.
    /// </summary>
    private void HandleIntegration()
    {
      // The input file is re-read so the integration settings come from its current contents.
      fileReaderWriter.ReadApplicationInput();
      var integrationData = storeService.Context.UserSetting.Integration;

      if (integrationData.IsStartDebuggerDuringMsgHandle)
      {
        Debugger.Launch();
      }

      if (!integrationData.IsIntegrationTest)
      {
        return;
      }

      if (!string.IsNullOrWhiteSpace(integrationData.TestMessage))
      {
        Thread.Sleep(integrationData.MillisecondsTimeout);
        WriteToPipeWhenIsReadyForUserMsg(integrationData.TestMessage);
      }

      // lastMsg is compared after the switch; the context-switch name is written back only if it
      // still equals the expected message, which another message arriving in the meantime would
      // change.
      if (!string.IsNullOrWhiteSpace(integrationData.ContextSwitchMsgVerification))
      {
        Thread.Sleep(integrationData.MillisecondsTimeout);
        SwitchContext();
        if (integrationData.ContextSwitchMsgVerification == lastMsg)
        {
          pipeClient.Write(pipeClient.ConTextSwitchName);
        }
      }

      // The following flags are checked in order, each after waiting MillisecondsTimeout; the
      // first of IsContextSwitch, IsContextSwitchShow or IsKillProcess that is set ends the
      // handler, while IsViewStateChangeNoPipeMsg switches without writing to the pipe.
      if (integrationData.IsContextSwitch)
      {
        Thread.Sleep(integrationData.MillisecondsTimeout);
        SwitchContext();
        pipeClient.Write(pipeClient.ConTextSwitchName);
        return;
      }

      if (integrationData.IsContextSwitchShow)
      {
        Thread.Sleep(integrationData.MillisecondsTimeout);
        // Show forces Started instead of toggling, but still writes the context-switch name.
        SwitchContextShow();
        pipeClient.Write(pipeClient.ConTextSwitchName);
        return;
      }

      if (integrationData.IsKillProcess)
      {
        Thread.Sleep(integrationData.MillisecondsTimeout);
        Process.GetCurrentProcess().Kill();
        return;
      }

      if (integrationData.IsViewStateChangeNoPipeMsg)
      {
        Thread.Sleep(integrationData.MillisecondsTimeout);
        SwitchContext();
      }
    }

    /// <summary>
    /// Called from InitializeContextAsync.
    /// </summary>
    /// <returns></returns>
    public async Task StartAsync()
    {
      // Starts nothing unless the connection key is non-blank and IsStartPipeClient is set.
      if (IsPipeRun())
      {
        await pipeClient.StartAsync(storeService.Context.UserSetting.ConnectionKey);
        // ListenAsync runs on its own task and is not awaited, so StartAsync returns once the
        // client is connected.
        logger.Log("Client started", Category.Debug);

        //async call. Finally application is closed.
        Task.Factory.StartNew(async () =>
        {
          logger.Log("Client ListenAsync", Category.Debug);
          await pipeClient.ListenAsync();
        });
      }
    }

    public void SetApplicationViewState(ApplicationViewState viewState)
    {
      // Returns early for an unchanged state, so hiding an already hidden window writes no
      // context-switch message.
      if (storeService.ApplicationViewState == viewState)
      {
        return;
      }

      storeService.ApplicationViewState = viewState;
      if (IsPipeRun())
      {
        pipeClient.Write(pipeClient.ConTextSwitchName);
      }
    }

    /// <summary>
    /// Must be named user ...CallMsg because is called from script.
    /// </summary>
    /// <param name="msg"></param>
    public void UserCallMsg(string msg)
    {
      logger.Log("Pipe msg: " + msg, Category.Debug);

      // Unknown keys are logged but not sent.
      if (userMessages.ContainsKey(msg))
      {
        WriteToPipeWhenIsReadyForUserMsg(userMessages[msg]);
      }
    }

    private void WriteToPipeWhenIsReadyForUserMsg(string pipeMsg)
    {
      // Without a running pipe the message is dropped; otherwise the write waits on a background
      // task, checking the ready flag every 50 ms.
      if (IsPipeRun())
      {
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
      // Toggles the view state: Hidden becomes Started and any other state becomes Hidden.
      SwitchContextInternal(GetSwitchedViewState());
    }

    private void SwitchContextShow()
    {
      SwitchContextInternal(ApplicationViewState.Started);
    }

    private void SwitchContextInternal(ApplicationViewState state)
    {
      // Input is re-read before the new state is stored and announced.
      fileReaderWriter.ReadApplicationInput();

      storeService.ApplicationViewState = state;
      eventHandlers.CallApplicationEvent(new ApplicationViewStatePayload
      {
        ApplicationViewState = storeService.ApplicationViewState
      });
      
      // Entering Started raises the reload event twice, once through synchronous dispatch and once
      // through asynchronous dispatch.
      if (storeService.ApplicationViewState == ApplicationViewState.Started)
      {
        eventHandlers.CallApplicationEvent(new ApplicationReloadEventPayload());
        eventHandlers.CallApplicationEventAsync(new ApplicationReloadEventPayload());
      }
    }

    private ApplicationViewState GetSwitchedViewState()
    {
      return storeService.ApplicationViewState == ApplicationViewState.Hidden ? ApplicationViewState.Started : ApplicationViewState.Hidden;
    }

    private bool IsPipeRun()
    {
      // The pipe counts as running only when both the connection key is non-blank and
      // IsStartPipeClient is set.
      return !string.IsNullOrWhiteSpace(storeService.Context.UserSetting.ConnectionKey) && storeService.Context.UserSetting.IsStartPipeClient;
    }

    private void HandleIsTortetraExportFinished()
    {
      // Input and the exported model file are read before progress is reported as 100% and the
      // export-finished event is raised.
      fileReaderWriter.ReadApplicationInput();
      fileReaderWriter.ReadAdmJsonOutputModelFile();
      eventHandlers.CallApplicationEvent(new ApplicationProgressMessageEventPayload { Message = $"Done 100%" });
      eventHandlers.CallApplicationEvent(new TortetraModelExportFinishedPayload());
    }
  }
}
