/*
 * Holds a Simple Injector container that builds the services of the third-party link on demand.
 * The constructor registers everything, GetService resolves one type, and Dispose disposes the
 * container. The logger and the JSON, process, file, directory and worker services are singletons,
 * so every transient folder monitor, file writer and process monitor built from the factory
 * lambdas shares them. Which class serves IJalvaVexApiCommunicator depends on the consumer.
 */
using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.Business.Implementation.Services.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Services.Runner;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Factory;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;
using GarveNor.Events;
using SimpleInjector;

namespace DraneNia.ThirdParty.Business.Implementation.Integration
{
    /// <summary>
    /// Resolves the services of the third-party link.
    /// </summary>
    internal interface IThirdPartyBusinessIntegrator : IDisposable
    {
        T GetService<T>() where T : class;
    }

    /// <summary>
    /// The services of both the analysis program's side and the connector's side of the link. The event
    /// service, the constants and the helpers are one per integrator; services and communicators are new on
    /// each resolve, each with its own folder monitor.
    /// </summary>
    internal sealed class ThirdPartyBusinessIntegrator : IThirdPartyBusinessIntegrator
    {
        /// <summary>
        /// Owned by the integrator: every registration and resolve goes through it, and it is
        /// disposed with the integrator.
        /// </summary>
        private readonly Container container = new Container();

        public ThirdPartyBusinessIntegrator()
        {
            // Without auto-verification, the container does not check every registration on its
            // first resolve. A faulty registration shows up only when a type that needs it is
            // resolved.
            container.Options.EnableAutoVerification = false;
            container.RegisterSingleton<IEventService, EventService>();
            container.RegisterSingleton<IThirdPartyConstants, ThirdPartyConstants>();
            // One logger instance serves every service that asks for IApiLogger, including the
            // monitors built below.
            container.RegisterSingleton<IApiLogger, ApiLoggerForIEventService>();
            // These ApiFactory method groups act as singleton factories: each is called once, on
            // first resolve, and its result is reused.
            container.RegisterSingleton(ApiFactory.CreateJsonService);
            container.RegisterSingleton(ApiFactory.CreateProcessService);
            container.RegisterSingleton(ApiFactory.CreateFileService);
            container.RegisterSingleton(ApiFactory.CreateDirectoryService);
            container.RegisterSingleton(ApiFactory.CreateUntilConditionWorker);
            // Transient: each resolve calls CreateFolderMonitor again, so each consumer gets its
            // own monitor and watcher over the shared worker, logger and JSON service.
            container.Register(() => ApiFactory.CreateFolderMonitor(container.GetInstance<IUntilConditionWorker>(), container.GetInstance<IApiLogger>(), container.GetInstance<IJsonService>()));
            container.Register(() => ApiFactory.CreateApiMessageFileWriter(container.GetInstance<IUntilConditionWorker>(), container.GetInstance<IJsonService>()));
            // Process monitors are transient too, built over the shared process service.
            container.Register(() => ApiFactory.CreateProcessMonitorService(container.GetInstance<IProcessService>(), container.GetInstance<IApiLogger>()));
            container.Register<IAppSettingsService, AppSettingsService>();
            container.Register<IThirdPartyPathMaker, ThirdPartyPathMaker>();
            container.Register<IEndPointPathMaker, EndPointPathMaker>();
            container.Register<IThirdPartyStarter, ThirdPartyStarter>();
            container.Register<IMarkerFileService, MarkerFileService>();
            container.Register<IThirdPartyConnectorStarter, ThirdPartyConnectorStarter>();
            container.Register<IThirdPartyCommandFactory, ThirdPartyCommandFactory>();
            container.Register<IExperimentalCommandsService, ExperimentalCommandsService>();
            container.Register<IThirdPartyCommunicatorFactory, ThirdPartyCommunicatorFactory>();
            container.Register<IObsoleteCommunicatorForJalvaVexWithConnector, ApiEndPointCommunicatorEndPoint>();
            container.Register<IApiCommunicator<ApiEndPointResponse, ApiEndPointCommand>, ApiEndPointCommunicator3RdPartyConnector>();
            // Exactly one of these two predicates holds for any resolve. JalvaVexThirdPartyService
            // gets ApiCommunicatorForJalvaVexWithConnector. Any other consumer, or a direct
            // GetService with no consumer (Consumer is null), gets
            // ApiCommunicatorForConnectorWithJalvaVex.
            container.RegisterConditional<IJalvaVexApiCommunicator, ApiCommunicatorForJalvaVexWithConnector>(context => context.Consumer?.ImplementationType == typeof(JalvaVexThirdPartyService));
            container.RegisterConditional<IJalvaVexApiCommunicator, ApiCommunicatorForConnectorWithJalvaVex>(context => context.Consumer?.ImplementationType != typeof(JalvaVexThirdPartyService));
            container.Register<IJalvaVexThirdPartyService, JalvaVexThirdPartyService>();
            container.Register<IThirdPartyConnectorService, ThirdPartyConnectorService>();
            container.Register<IThirdPartyConnectorRunner, ThirdPartyConnectorRunner>();
        }

        /// <summary>
        /// Throws Simple Injector's ActivationException when T is not registered or cannot be
        /// built.
        /// </summary>
        public T GetService<T>() where T : class
        {
            return container.GetInstance<T>();
        }

        public void Dispose()
        {
            // Disposes the disposable singletons the container made. Transient results of
            // GetService, such as folder monitors, are not tracked and stay with the caller to
            // dispose.
            container.Dispose();
        }
    }
}
