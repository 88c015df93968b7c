/*
 * Wraps separate read, write and command services behind one object that keeps the configuration
 * and communicator settings given to Initialize. Reads and writes hand those stored settings to
 * the read or write service, so Initialize must run before they can do useful work. Once
 * Initialize has subscribed, LogEvents published on the shared event service are forwarded to
 * OnLogEvent subscribers. Commands go through the command service, and its reply status is turned
 * into a bool.
 */
using GarveNor.CodeContracts;
using GarveNor.Events;
using ModelExchanger.AnalysisDataModel.Models;
using System;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation
{
    /// <summary>
    /// Facade over the read, write and command services. Every public operation except the timeout
    /// overload of SendCommandToJalvaVex checks initialization first and returns null or
    /// false, rather than throwing, when Initialize has not run.
    /// </summary>
    internal sealed class ThirdPartySdkAnalysisModelService : IThirdPartySdkAnalysisModelService, IDisposable
    {
        private readonly IEventService eventService;
        private readonly IThirdPartySdkAdmReadService readService;
        private readonly IThirdPartySdkAdmWriteService writeService;
        private readonly IThirdPartySdkCommandService commandService;
        /// <summary>
        /// Only Initialize sets this, and nothing clears it. A later Initialize call replaces the
        /// stored settings but leaves the flag true.
        /// </summary>
        private bool isServiceInitialized;
        private ApiCommunicatorSettings apiCommunicatorSettings;
        private ThirdPartySdkAdmConfiguration configuration;
        private IEventSubscription logEventSubscription;

        internal ThirdPartySdkAnalysisModelService(IEventService eventService, IThirdPartySdkAdmReadService readService, IThirdPartySdkAdmWriteService writeService, IThirdPartySdkCommandService commandService)
        {
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.readService = Guard.IsNotNull(readService, nameof(readService));
            this.writeService = Guard.IsNotNull(writeService, nameof(writeService));
            this.commandService = Guard.IsNotNull(commandService, nameof(commandService));
        }

        public event OnLogEventHandler OnLogEvent;

        public AnalysisModel GetAnalysisModelFromJalvaVex()
        {
            eventService.Publish(LogEvent.Trace());

            if (!CheckInitializationStatus())
            {
                return null;
            }

            return readService.Read(apiCommunicatorSettings, configuration);
        }

        public AnalysisModel GetSelectedObjectsFromJalvaVex()
        {
            eventService.Publish(LogEvent.Trace("Retrieving selection from Tortetra Engineer"));

            if (!CheckInitializationStatus())
            {
                return null;
            }

            return readService.ReadSelection(apiCommunicatorSettings, configuration);
        }

        void IThirdPartySdkAnalysisModelService.Initialize(ThirdPartySdkAdmConfiguration configuration, ApiCommunicatorSettings thirdPartySdkConfiguration)
        {
            eventService.Publish(LogEvent.Trace());

            this.configuration = Guard.IsNotNull(configuration, nameof(configuration));
            apiCommunicatorSettings = Guard.IsNotNull(thirdPartySdkConfiguration, nameof(thirdPartySdkConfiguration));

            // Repeated Initialize calls reuse the first subscription, so each LogEvent reaches
            // OnLogEvent once rather than once per call.
            if (logEventSubscription == null)
            {
                logEventSubscription = eventService.Subscribe<LogEvent>(OnLog);
            }

            isServiceInitialized = true;
        }

        bool IThirdPartySdkAnalysisModelService.IsServiceInitialized => isServiceInitialized;

        public bool SendAnalysisModelToJalvaVex(AnalysisModel model)
        {
            eventService.Publish(LogEvent.Trace());
            // The model is guarded before the initialization check, so Guard sees a null model
            // whether or not Initialize has run.
            Guard.IsNotNull(model, nameof(model));

            if (!CheckInitializationStatus())
            {
                return false;
            }

            return writeService.Write(model, apiCommunicatorSettings.TempFolder, configuration);
        }

        public bool SendPartialAnalysisModelToJalvaVex(AnalysisModel model)
        {
            eventService.Publish(LogEvent.Trace());
            Guard.IsNotNull(model, nameof(model));

            if (!CheckInitializationStatus())
            {
                return false;
            }

            return writeService.WriteSelection(model, apiCommunicatorSettings.TempFolder, configuration);
        }

        /// <summary>
        /// Disposes the log subscription, if Initialize created one, and the read and write
        /// services. The command service is not disposed here.
        /// </summary>
        public void Dispose()
        {
            logEventSubscription?.Dispose();
            readService.Dispose();
            writeService.Dispose();
        }

        /// <summary>
        /// Publishes an error on every call made before Initialize, then returns the flag. Callers
        /// turn false into a null or false result.
        /// </summary>
        private bool CheckInitializationStatus()
        {
            if (!isServiceInitialized)
            {
                eventService.Publish(LogEvent.Error("This service cannot be used when it has not been properly initialized."));
            }

            return isServiceInitialized;
        }

        /// <summary>
        /// Runs for every LogEvent on the shared event service, including those this class
        /// publishes. It re-raises each one with this instance as sender.
        /// </summary>
        private void OnLog(LogEvent logEvent)
        {
            OnLogEvent?.Invoke(this, logEvent);
        }

        public bool SendCommandToJalvaVex<TCommand>(TCommand command) where TCommand : class, IApiMessage
        {
            if (!CheckInitializationStatus())
            {
                return false;
            }

            // The stored configuration supplies the timeout, so this overload has to pass the
            // initialization check before it reads it.
            return SendCommandToJalvaVex(command, configuration.CommunicationsTimeoutInMilliseconds);
        }

        public bool SendCommandToJalvaVex<TCommand>(TCommand command, int timeoutInMilliseconds) where TCommand : class, IApiMessage
        {
            // A null reply counts as failure. When sending fails, or the wait fails in a way the
            // command service logs, it hands back the original command, so that object's existing
            // Status decides the result.
            TCommand response = commandService.SendCommand(command, timeoutInMilliseconds);
            if (response == null)
            {
                return false;
            }

            if (response.Status == ApiMessageStatus.Error)
            {
                eventService.Publish(LogEvent.Error("Response status is error: " + response.Message));
            }

            // Warning counts as success alongside ProcessedWithSuccess. Error is logged with the
            // reply's message and, like any other status, gives false.
            return response.Status == ApiMessageStatus.ProcessedWithSuccess || response.Status == ApiMessageStatus.Warning;
        }
    }
}
