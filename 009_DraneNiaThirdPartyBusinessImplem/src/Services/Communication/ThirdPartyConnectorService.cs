/*
 * Connects the JalvaVex side with third-party applications over two channels running side by side.
 * The older channel is callback-based: IApiCommunicator with ApiEndPointCommand and
 * ApiEndPointResponse, plus an IThirdPartyCommunicator for each application. The newer channel is
 * event-based: IJalvaVexApiCommunicator plus an IThirdPartyApiCommunicator for each application.
 * Initialize must run once before Start3RdParty; it wires both JalvaVex communicators and watches
 * the JalvaVex process, whose exit closes every connection and kills the current process. Each
 * application is registered on both channels, keyed by its Guid. Messages are routed between an
 * application and JalvaVex by source identifier, except experimental commands, which go to a
 * dedicated handler.
 */
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Services.Communication;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GarveNor.CodeContracts;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Services.Utils;
using GarveNor.Events;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal sealed class ThirdPartyConnectorService : IThirdPartyConnectorService
    {
        /// <summary>
        /// Communicators of the older channel, one per ThirdPartyId; an entry is disposed when it
        /// is replaced or when connections close.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IThirdPartyCommunicator> obsoleteCommunicatorsForConnectorWithThirdParty = new ConcurrentDictionary<Guid, IThirdPartyCommunicator>();
        /// <summary>
        /// Communicators of the newer channel, keyed by application identifier; the service
        /// subscribes to MessageReceived on each entry it adds and unsubscribes before disposing
        /// it.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IThirdPartyApiCommunicator> communicatorsForConnectorWithThirdParty = new ConcurrentDictionary<Guid, IThirdPartyApiCommunicator>();

        /// <summary>
        /// disposed makes later calls and handlers return early; isInitialized enforces the single
        /// Initialize call that Start3RdParty requires.
        /// </summary>
        private bool disposed;
        private bool isInitialized;

        private readonly IApiCommunicator<ApiEndPointResponse, ApiEndPointCommand> obsoleteJalvaVexCommunicator;
        private readonly IJalvaVexApiCommunicator communicatorForConnectorWithJalvaVex;
        private readonly IProcessMonitorService processMonitorService;
        private readonly IEventService eventService;
        private readonly IThirdPartyCommunicatorFactory thirdPartyCommunicatorFactory;
        private readonly IProcessService processService;
        private readonly IThirdPartyConstants constants;
        private readonly IExperimentalCommandsService experimentalCommandsService;

        public ThirdPartyConnectorService(IProcessService processService, IProcessMonitorService processMonitor, IEventService eventService, IApiCommunicator<ApiEndPointResponse, ApiEndPointCommand> jalvaVexCommunicator, IThirdPartyCommunicatorFactory thirdPartyCommunicatorFactory, IJalvaVexApiCommunicator communicatorWithJalvaVex, IThirdPartyConstants constants, IExperimentalCommandsService experimentalCommandsService)
        {
            this.thirdPartyCommunicatorFactory = thirdPartyCommunicatorFactory;
            processMonitorService = processMonitor;
            this.eventService = eventService;
            this.processService = processService;
            this.constants = constants;
            this.experimentalCommandsService = experimentalCommandsService;
            obsoleteJalvaVexCommunicator = jalvaVexCommunicator;
            communicatorForConnectorWithJalvaVex = communicatorWithJalvaVex;
        }

        public void Dispose()
        {
            // The trace is published before the disposed check, so repeated calls still log, but
            // connections close only once.
            eventService.Publish(LogEvent.Trace("-"));
            if (disposed)
                return;
            CloseConnections();
            // Set after CloseConnections, so if closing throws, the flag stays false and a later
            // Dispose runs the close again.
            disposed = true;
        }

        /// <summary>
        /// Disposes each per-application communicator on both channels, then both JalvaVex
        /// communicators. The dictionaries are not cleared and disposed is not set, so the
        /// process-monitor callback can use this without going through Dispose.
        /// </summary>
        private void CloseConnections()
        {
            foreach (KeyValuePair<Guid, IThirdPartyCommunicator> communicator in obsoleteCommunicatorsForConnectorWithThirdParty)
                communicator.Value.Dispose();
            foreach (KeyValuePair<Guid, IThirdPartyApiCommunicator> communicator in communicatorsForConnectorWithThirdParty)
            {
                // Unsubscribing first stops further messages from this communicator reaching
                // OnMessageReceivedFromThirdParty.
                communicator.Value.MessageReceived -= OnMessageReceivedFromThirdParty;
                communicator.Value.Dispose();
            }

            obsoleteJalvaVexCommunicator.Dispose();
            communicatorForConnectorWithJalvaVex.MessageReceived -= OnMessageReceivedFromJalvaVex;
            communicatorForConnectorWithJalvaVex.Dispose();
        }

        private void WatchJalvaVexProcess(ApiCommunicatorSettings configurationInputEndPoint)
        {
            eventService.Publish(LogEvent.Trace("Start monitoring Tortetra Engineer process."));
            // Watches the process id from the settings at the configured polling interval. The
            // callback logs a warning, closes all connections and then kills this process, so the
            // connector does not outlive JalvaVex.
            processMonitorService.MonitorProcess(configurationInputEndPoint.CommunicatorProcessId, () =>
            {
                eventService.Publish(LogEvent.Warn("Tortetra Engineer is no longer running. Closing all connections and aborting operation."));
                CloseConnections();
                Process currentProcess = processService.GetCurrentProcess();
                processService.Kill(currentProcess);
            }, constants.PollingIntervalInMillisecondsForJalvaVexProcessMonitor);
        }

        public void Initialize(ApiCommunicatorSettings configurationInputEndPoint)
        {
            eventService.Publish(LogEvent.Trace("-"));

            // After Dispose, Initialize returns silently, before the single-call guard runs.
            if (disposed)
                return;

            // A second call fails this guard with InvalidOperationException.
            Guard.IsTrue<InvalidOperationException>(!isInitialized, "ThirdPartyConnectorService can call method: Initialize only once !");

            // The older communicator delivers responses through the OnJalvaVexResponse callback.
            // The newer one raises MessageReceived, which is subscribed only after its Initialize.
            obsoleteJalvaVexCommunicator.Init(configurationInputEndPoint, OnJalvaVexResponse);
            communicatorForConnectorWithJalvaVex.Initialize(configurationInputEndPoint);
            communicatorForConnectorWithJalvaVex.MessageReceived += OnMessageReceivedFromJalvaVex;

            // Set before monitoring starts, so Start3RdParty is allowed even if setting up the
            // monitor throws.
            isInitialized = true;

            WatchJalvaVexProcess(configurationInputEndPoint);
        }

        public void Start3RdParty(ThirdPartyCommunicatorInput data)
        {
            eventService.Publish(LogEvent.Trace($"Start application (ID: {data.ThirdPartyId})"));

            if (disposed)
                return;

            Guard.IsTrue<InvalidOperationException>(isInitialized, "ThirdPartyConnectorService cannot call method: Start3RdParty without calling method: Initialize in advance !");

            // Registers on both channels, the older first. The RegisterCommand is marked as coming
            // from JalvaVex, and its working folder is WorkingDirectory combined with UniqueId:
            // C:\Work plus a 32-hex-digit id gives C:\Work\<id>, or plain C:\Work when
            // DoNotUseUniqueId is set.
            RegisterObsoleteCommunicator(data);
            RegisterThirdPartyApplication(new RegisterCommand(ApiMessageSource.JalvaVex, data.ThirdPartyId, data.ThirdPartyName, Path.Combine(data.WorkingDirectory, data.UniqueId), data.ExeFullPath));
        }

        [Obsolete("Will be replaced by new communications stuff soon")]
        private void RegisterObsoleteCommunicator(ThirdPartyCommunicatorInput data)
        {
            (IThirdPartyCommunicator, bool) communicatorAndIsNewlyCreated = GetOrCreate(data);
            // An existing communicator that still reports IsWorking is left running and not
            // restarted. A stopped one is removed, disposed and replaced by a fresh one from
            // GetOrCreate before Start.
            if (!communicatorAndIsNewlyCreated.Item2)
            {
                if (communicatorAndIsNewlyCreated.Item1.IsWorking())
                    return;

                if (obsoleteCommunicatorsForConnectorWithThirdParty.TryRemove(data.ThirdPartyId, out IThirdPartyCommunicator existingAgent))
                {
                    existingAgent.Dispose();
                    communicatorAndIsNewlyCreated = GetOrCreate(data);
                }
            }

            // Copying the id into a local means the callback captures only the Guid. Every command
            // the application raises is wrapped with that id and sent to JalvaVex.
            Guid thirdPartyId = data.ThirdPartyId;
            communicatorAndIsNewlyCreated.Item1.Start(data, (command) => OnThirdPartyNewCommand(new ApiEndPointCommand(thirdPartyId, command)));
        }

        /// <summary>
        /// Returns the stored communicator with false, or a newly created one with true. If another
        /// thread adds the same id between TryGetValue and TryAdd, this logs an error and throws
        /// InvalidOperationException instead of returning that other instance.
        /// </summary>
        private (IThirdPartyCommunicator, bool) GetOrCreate(ThirdPartyCommunicatorInput input)
        {
            bool created = false;
            if (!obsoleteCommunicatorsForConnectorWithThirdParty.TryGetValue(input.ThirdPartyId, out IThirdPartyCommunicator thirdPartyCommunicator))
            {
                thirdPartyCommunicator = thirdPartyCommunicatorFactory.CreateObsoleteCommunicator();

                if (!obsoleteCommunicatorsForConnectorWithThirdParty.TryAdd(input.ThirdPartyId, thirdPartyCommunicator))
                {
                    eventService.Publish(LogEvent.Error($"Failed to add communicator for third party {input.ThirdPartyId} to concurrent dictionary."));

                    throw new InvalidOperationException($"ThirdParty with id: {input.ThirdPartyId}, name: {input.ThirdPartyName} TryAdd failed !");
                }

                created = true;
            }

            return (thirdPartyCommunicator, created);
        }

        private void OnThirdPartyNewCommand(ApiEndPointCommand command)
        {
            // Commands raised after Dispose are dropped without logging.
            if (disposed)
                return;
            eventService.Publish(LogEvent.Info($"Sending command to Tortetra Engineer: {command.Api.Identification.Type}. Originated from third party application {command.ThirdPartyId}"));
            obsoleteJalvaVexCommunicator.Execute(command);
        }

        private void OnJalvaVexResponse(ApiEndPointResponse response)
        {
            eventService.Publish(LogEvent.Trace("-"));

            if (disposed)
                return;
            try
            {
                eventService.Publish(LogEvent.Debug($"Message from TORTETRA Engineer: {response.Type}. Additional data: ThirdPartyId = {response.ThirdPartyId}, "));

                // A Dispose response disposes this whole service. StartExternalApp launches the
                // described application through Start3RdParty. Any other response goes to the
                // older communicator registered under response.ThirdPartyId, or is ignored when
                // none is registered.
                if (response.Type == ApiEndPointResponseType.Dispose)
                {
                    Dispose();
                }
                else if (response.Type == ApiEndPointResponseType.StartExternalApp)
                {
                    eventService.Publish(LogEvent.Debug("Starting third party application: " + response.StartExternalInput.ExeFullPath));
                    Start3RdParty(response.StartExternalInput);
                }
                else if (obsoleteCommunicatorsForConnectorWithThirdParty.TryGetValue(response.ThirdPartyId, out IThirdPartyCommunicator thirdPartyCommunicator))
                {
                    eventService.Publish(LogEvent.Info($"Message from Tortetra Engineer for third party application {response.ThirdPartyId}: {response.Api.Source.Identification.Type} = {response.Api.Status}"));
                    thirdPartyCommunicator.WriteResponse(response);
                }
            }
            catch (Exception exception)
            {
                // Message and stack trace are logged separately, then the exception is rethrown
                // with a bare throw so its original stack is kept.
                eventService.Publish(LogEvent.Error($"{exception.Message}"));
                eventService.Publish(LogEvent.Error(exception.StackTrace));
                throw;
            }
        }

        private void OnMessageReceivedFromJalvaVex(object sender, IApiMessage message)
        {
            // A register request registers on the newer channel first. It then builds an input
            // with DoNotUseUniqueId, so the older channel uses WorkingFolder as given rather than
            // a subfolder named by id.
            if (message is RegisterCommand registerCommand)
            {
                eventService.Publish(LogEvent.Debug($"Received request to register new application: {registerCommand.ApplicationName} ({registerCommand.ApplicationIdentifier})"));

                // Registration is not checked against the application that sent it: the identifier
                // comes from the command itself.
                RegisterThirdPartyApplication(registerCommand);
                ThirdPartyCommunicatorInput thirdPartyCommunicatorInput = new ThirdPartyCommunicatorInput(registerCommand.ApplicationIdentifier, registerCommand.Executable, registerCommand.ApplicationName, registerCommand.WorkingFolder) { DoNotUseUniqueId = true };

                RegisterObsoleteCommunicator(thirdPartyCommunicatorInput);
            }
            else if (message.Source == ApiMessageSource.ThirdParty && communicatorsForConnectorWithThirdParty.TryGetValue(message.SourceIdentifier, out IThirdPartyApiCommunicator communicator))
            {
                eventService.Publish(LogEvent.Debug($"Received message from Tortetra Engineer: {message}"));
                communicator.Send(message);
            }
            else
            {
                // Anything else, including third-party-sourced messages whose identifier has no
                // communicator, is logged as a warning and dropped.
                eventService.Publish(LogEvent.Warn($"Received message from Tortetra Engineer, but I don't know what to do with it: {message}"));
            }
        }

        private void OnMessageReceivedFromThirdParty(object sender, IApiMessage message)
        {
            eventService.Publish(LogEvent.Trace($"Message received from third party '{message.SourceIdentifier}'"));
            // An experimental command is handed to the experimental service together with the
            // sender's communicator and the JalvaVex communicator; if the sender is not
            // registered, it is logged as an error and dropped. Every other message is forwarded
            // to JalvaVex unchanged, without checking registration.
            if (experimentalCommandsService.IsExperimentalCommand(message.GetType()))
            {
                if (!communicatorsForConnectorWithThirdParty.TryGetValue(message.SourceIdentifier, out IThirdPartyApiCommunicator thirdPartyCommunicator))
                {
                    eventService.Publish(LogEvent.Error($"Could not find any third party application with identifier '{message.SourceIdentifier}'"));
                    return;
                }

                experimentalCommandsService.HandleExperimentalCommand(message, thirdPartyCommunicator, communicatorForConnectorWithJalvaVex);
                return;
            }

            communicatorForConnectorWithJalvaVex.Send(message);
        }

        private void RegisterThirdPartyApplication(RegisterCommand registerCommand)
        {
            // A known identifier goes through re-registration, which may remove and recreate the
            // communicator; an unknown one gets a new communicator.
            if (communicatorsForConnectorWithThirdParty.TryGetValue(registerCommand.ApplicationIdentifier, out IThirdPartyApiCommunicator existingCommunicator))
            {
                ReRegisterThirdPartyApplication(registerCommand);
            }
            else
            {
                RegisterNewThirdPartyApplication(registerCommand);
            }
        }

        private void RegisterNewThirdPartyApplication(RegisterCommand registerCommand)
        {
            // The factory builds the communicator from the identifier, name, working folder and
            // executable carried by the command.
            IThirdPartyApiCommunicator thirdPartyCommunicator = thirdPartyCommunicatorFactory.CreateInitializedApiCommunicator(registerCommand.ApplicationIdentifier, registerCommand.ApplicationName, registerCommand.WorkingFolder, registerCommand.Executable);

            // If TryAdd fails, the identifier was added by another caller in the meantime. The new
            // communicator is not subscribed, and the error is logged and thrown.
            if (!communicatorsForConnectorWithThirdParty.TryAdd(registerCommand.ApplicationIdentifier, thirdPartyCommunicator))
            {
                string errorMessage = $"Failed to register & add third party application '{registerCommand.ApplicationName}' with id '{registerCommand.ApplicationIdentifier}'";
                eventService.Publish(LogEvent.Error(errorMessage));
                throw new InvalidOperationException(errorMessage);
            }

            // The subscription is made only after the add succeeds. Only registrations sent by the
            // third party itself get a success reply; those from JalvaVex get none.
            thirdPartyCommunicator.MessageReceived += OnMessageReceivedFromThirdParty;
            if (registerCommand.Source == ApiMessageSource.ThirdParty)
                thirdPartyCommunicator.Send(new RegisterCommand(registerCommand, constants.ThirdPartyConnectorIdentifier, ApiMessageStatus.ProcessedWithSuccess, "Your application has successfully been registered with the Third Party API"));
        }

        private void ReRegisterThirdPartyApplication(RegisterCommand registerCommand)
        {
            // A re-register sent by JalvaVex is refused while a process named after the executable
            // is running, leaving the current communicator in place. The name drops directory and
            // extension, so C:\Apps\Tool.exe gives Tool.
            if (registerCommand.Source == ApiMessageSource.JalvaVex && processService.IsProcessExecuting(processService.GetProcessByName(Path.GetFileNameWithoutExtension(registerCommand.Executable))))
            {
                eventService.Publish(LogEvent.Warn($"An attempt has been made to re-register a third party application which is already executing!"));
                return;
            }

            // Otherwise the old communicator is unsubscribed and disposed, and the call recurses.
            // With the key removed it takes the new-registration branch, unless another thread has
            // re-added it. If TryRemove fails, nothing is registered.
            if (communicatorsForConnectorWithThirdParty.TryRemove(registerCommand.ApplicationIdentifier, out IThirdPartyApiCommunicator existingCommunicator))
            {
                eventService.Publish(LogEvent.Debug($"Re-registering known third party application"));
                existingCommunicator.MessageReceived -= OnMessageReceivedFromThirdParty;
                existingCommunicator.Dispose();
                RegisterThirdPartyApplication(registerCommand);
            }
        }
    }
}
