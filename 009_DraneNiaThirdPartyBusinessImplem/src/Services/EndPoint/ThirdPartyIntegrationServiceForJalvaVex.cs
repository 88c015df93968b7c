/*
 * Serves as the entry point JalvaVex uses to reach the third-party integration: a lazily created
 * singleton that resolves its services from a ThirdPartyBusinessIntegrator. Initialize must run
 * before ThirdPartyService is read. It sets up file logging from a config file in the libraries
 * folder, resolves and initializes the JalvaVex service, and resets it when that initialization
 * reports recreation is needed. Reset replaces the service with a fresh one initialized with the
 * stored settings. Dispose tears down the service, the log subscription and the integrator.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using GarveNor;
using GarveNor.CodeContracts;
using GarveNor.Events;
using Newtonsoft.Json;
using DraneNia.ThirdParty.Business.Implementation.Integration;
using DraneNia.ThirdParty.Business.Implementation.Models.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Utils;
using ExternalAppLoggingConfig = DraneNia.ThirdParty.Business.Implementation.Models.ExternalAppLoggingConfig;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    public sealed class ThirdPartyIntegrationServiceForJalvaVex : IThirdPartyIntegrationServiceForJalvaVex
    {
        #region Variables, properties and ctor

        private readonly IThirdPartyBusinessIntegrator integrator;
        /// <summary>
        /// Created on first access and then reused; there is no public constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static IThirdPartyIntegrationServiceForJalvaVex Instance => instance ?? (instance = new ThirdPartyIntegrationServiceForJalvaVex());
        private static IThirdPartyIntegrationServiceForJalvaVex instance;

        private readonly IJsonService jsonService;
        private readonly IEventService eventService;
        private readonly IThirdPartyConstants constants;
        private IJalvaVexThirdPartyService jalvaVexThirdPartyService;
        private IEventSubscription eventSubscription;
        /// <summary>
        /// Stored by Initialize so Reset can reinitialize a new service with the same values; the
        /// obsolete Init methods do not store it.
        /// </summary>
        private JalvaVexThirdPartyServiceSettings settings;
        /// <summary>
        /// The default config applies until a logging config file is found and read.
        /// </summary>
        private ExternalAppLoggingConfig loggingConfig = new ExternalAppLoggingConfig();

        [ExcludeFromCodeCoverage]
        private ThirdPartyIntegrationServiceForJalvaVex()
        {
            // The field is still unset when this runs, so a new ThirdPartyBusinessIntegrator is
            // always created here.
            this.integrator = this.integrator ?? new ThirdPartyBusinessIntegrator();
            this.eventService = this.integrator.GetService<IEventService>();
            this.constants = this.integrator.GetService<IThirdPartyConstants>();
            this.jsonService = this.integrator.GetService<IJsonService>();
        }

        /// <summary>
        /// Runs the private constructor first, so the event service, constants and JSON service
        /// come from the default integrator before this one replaces it for everything resolved
        /// later.
        /// </summary>
        internal ThirdPartyIntegrationServiceForJalvaVex(IThirdPartyBusinessIntegrator integratorForIntegrationTests) : this()
        {
            this.integrator = integratorForIntegrationTests;
        }

        [ExcludeFromCodeCoverage]
        public void Dispose()
        {
            this.OnLog(LogEvent.Trace("Disposing of ThirdPartyIntegrationServiceForJalvaVex"));
            this.jalvaVexThirdPartyService?.Dispose();
            this.eventSubscription?.Dispose();
            this.eventSubscription = null;
            // The integrator is disposed last, after the service and subscription that were
            // obtained through it.
            integrator.Dispose();
        }

        [ExcludeFromCodeCoverage]
        private void ConfigureEventService(string folderForConfigFile)
        {
            Guard.IsNotNullOrWhiteSpace(folderForConfigFile, nameof(folderForConfigFile));
            // Subscribes only on the first call; later calls keep the existing subscription, so
            // log events are not written twice.
            this.eventSubscription = (this.eventSubscription ?? this.eventService.Subscribe<LogEvent>(this.OnLog));
            // For a folder of C:\libs the file is looked up as C:\libs\ followed by the configured
            // name; if the file is absent, the current config stays in use.
            var configFile = folderForConfigFile + "\\" + constants.ThirdPartyLoggingConfigFile;
            if (!File.Exists(configFile)) return;
            loggingConfig = jsonService.ReadJson<ExternalAppLoggingConfig>(configFile);
        }

        [ExcludeFromCodeCoverage]
        private void OnLog(LogEvent logEvent)
        {
            if(logEvent == null) return;
            // The event is formatted before the enabled and severity checks, so formatting also
            // runs for events that are not written.
            var logText = loggingConfig.FormatLogEvent(logEvent);
            if (!loggingConfig.IsEnabled || !loggingConfig.ShouldLog(logEvent.Severity)) return;
            // Each entry becomes one appended line, starting with a fixed tag and a tab.
            File.AppendAllText(loggingConfig.LogFilePath, $"(TORTETRA ENGI)\t{logText}{Environment.NewLine}");
        }

        #endregion

        /// <summary>
        /// Call this method at least once before accessing any ThirdPartyService.
        /// </summary>
        /// <param name="tempFolderPath"></param>
        /// <param name="thirdPartyLibrariesPath"></param>
        [ExcludeFromCodeCoverage]
        public void Initialize(string tempFolderPath, string thirdPartyLibrariesPath)
        {
            // Logging is configured first so that the trace below already follows the config file.
            ConfigureEventService(thirdPartyLibrariesPath);
            OnLog(LogEvent.Trace("Initializing ThirdPartyIntegrationServiceForJalvaVex"));
            settings = new JalvaVexThirdPartyServiceSettings(tempFolderPath, thirdPartyLibrariesPath);
            // A service from an earlier call is kept and initialized again with the new settings.
            if (this.jalvaVexThirdPartyService == null) this.jalvaVexThirdPartyService = this.integrator.GetService<IJalvaVexThirdPartyService>();
            var executionContext = this.jalvaVexThirdPartyService.Initialize(settings);
            // Reset disposes this service and initializes a fresh one with the same settings.
            if (executionContext.IsRecreationNeeded) this.Reset();
        }

        /// <summary>
        /// Resets the internal ThirdParty Service to it's ready state close to how it looked right after the initialization is done.
        /// Use before working with a new project.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void Reset()
        {
            OnLog(LogEvent.Trace("Resetting JalvaVexThirdPartyService"));
            this.jalvaVexThirdPartyService?.Dispose();
            this.jalvaVexThirdPartyService = this.integrator.GetService<IJalvaVexThirdPartyService>();
            if (this.jalvaVexThirdPartyService == null) throw new InvalidOperationException("Failed to reset JalvaVexThirdPartyService");
            this.jalvaVexThirdPartyService.Initialize(settings);
        }
        /// <summary>
        /// Call only after initializing via "Initialize". Will throw if not.
        /// </summary>
        public IJalvaVexThirdPartyService ThirdPartyService => this.jalvaVexThirdPartyService ?? throw new InvalidOperationException("ThirdPartyIntegrationServiceForJalvaVex is not initialized. Please call Initialize prior to trying to access the service.");

        /// <summary>
        /// This is the same identifier the command factory puts on every reply.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public Guid JalvaVexIdentifierForThirdPartyCommunications => this.constants.JalvaVexIdentifier;
        /// <summary>
        /// Use for creating ShutdownCommand, OpenProjectCommand, SaveProjectCommand, CloseProjectCommand, ConfigureCalculationCommand and CalculateCommand
        /// </summary>
        [ExcludeFromCodeCoverage]
        public IThirdPartyCommandFactory ThirdPartyCommandFactory => this.integrator.GetService<IThirdPartyCommandFactory>();

        #region Obsolete methods

        [ExcludeFromCodeCoverage][Obsolete("Please use Initialize(string, string)")]
        public void Init(String tempFolderFullPath, String thirdPartyDllFullPath)
        {
            this.ConfigureEventService(thirdPartyDllFullPath);
            this.OnLog(LogEvent.Trace("-"));
            // Init and InitNoWindow differ only in the third settings argument, false here and
            // true in InitNoWindow.
            InitInternal(new JalvaVexThirdPartyServiceSettings(tempFolderFullPath, thirdPartyDllFullPath, false));
        }
        [ExcludeFromCodeCoverage][Obsolete("Please use Initialize(string, string)")]
        public void InitNoWindow(String tempFolderFullPath, String thirdPartyDllFullPath)
        {
            this.ConfigureEventService(thirdPartyDllFullPath);
            this.OnLog(LogEvent.Trace("-"));
            InitInternal(new JalvaVexThirdPartyServiceSettings(tempFolderFullPath, thirdPartyDllFullPath, true));
        }
        [ExcludeFromCodeCoverage]
        private void InitInternal(JalvaVexThirdPartyServiceSettings  initContext)
        {
            if (this.jalvaVexThirdPartyService == null) this.jalvaVexThirdPartyService = this.integrator.GetService<IJalvaVexThirdPartyService>();
            var executionContext = this.jalvaVexThirdPartyService.Initialize(initContext);
            // Unlike Initialize, this path recreates via Recreate and then initializes the new
            // service itself with the same settings.
            if (executionContext.IsRecreationNeeded)
            {
                this.OnLog(LogEvent.Warn("Recreation is needed."));
                this.Recreate();
                this.jalvaVexThirdPartyService.Initialize(initContext);
            }
        }
        [ExcludeFromCodeCoverage][Obsolete("Replaced by Reset")]
        public void Recreate()
        {
            this.OnLog(LogEvent.Trace("-"));
            // Disposes the current service, if any, and resolves a new one without initializing
            // it.
            this.jalvaVexThirdPartyService?.Dispose();
            this.jalvaVexThirdPartyService = this.integrator.GetService<IJalvaVexThirdPartyService>();
            Guard.IsNotNull(this.jalvaVexThirdPartyService, "Invalid RUN");

        }
        #endregion
    }
}
