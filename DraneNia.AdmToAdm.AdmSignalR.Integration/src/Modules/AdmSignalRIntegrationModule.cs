/*
 * Wires the SignalR model sharing into the IoC container. This covers the service an application
 * uses, its client, sender and receiver with their callbacks and synchronizators, the await tools,
 * and the self-hosted hub server with its URL maker and starter. The JSON type extension, the
 * server with its two decorators, the URL maker and the starter are singletons; the rest are plain
 * registrations.
 */
using System.Collections.Generic;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Server;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Tools;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.AnalysisModelModification;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Client;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Hubs;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Extensions;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Server;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Services;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Tools;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Models.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;

namespace DraneNia.AdmToAdm.AdmSignalR.Integration.Modules
{
    /// <summary>
    /// Registers the sharing of an analysis model over SignalR on top of the model exchanger extension: the
    /// hub's self-hosted server (on a free port), one per container, and the service with its client, sender,
    /// receiver and model changes, new on each resolve, all of them on the container's one held model.
    /// </summary>
    public sealed class AdmSignalRIntegrationModule : IntegrationModuleBase
    {
        protected override void ModuleManualRegistrations()
        {
            // Plain RegisterType entries take the container's default lifestyle, not the singleton
            // one that RegisterSingletonLazy gives. The service, client, sender and receiver are
            // therefore not shared the way the server is.
            IocContainer.RegisterType<IAdmSignalRService, AdmSignalRService>();
            IocContainer.RegisterType<IAdmSignalRClientWithConsumerAndProducer<AdmSignalRMessage>, AdmSignalRClientWithConsumerAndProducer>();
            IocContainer.RegisterType<IAdmSignalRClient<AdmSignalRMessage>, AdmSignalRClient>();
            IocContainer.RegisterType<IHubConnectionMaker, HubConnectionMaker>();
            IocContainer.RegisterType<IHubConnectionContext, HubConnectionContext>();
            IocContainer.RegisterType<IHubConnectionWrapper, HubConnectionWrapper>();
            IocContainer.RegisterType<IAdmSignalRMessageSender, AdmSignalRMessageSender>();
            IocContainer.RegisterType<IAdmSignalRMessageSendStrategy, AdmSignalRMessageSendStrategy>();
            // Every sender and receiver resolved from this container shares one lazily built JSON
            // message type extension.
            IocContainer.RegisterSingletonLazy<IAdmSignalRJsonMessageTypeExtension, AdmSignalRJsonMessageTypeExtension>();
            IocContainer.RegisterType<IAdmSignalRMessageReceiver, AdmSignalRMessageReceiver>();
            IocContainer.RegisterType<IAdmSignalRMessageReceiverCallbacks, AdmSignalRMessageReceiverCallbacks>();
            IocContainer.RegisterType<IAdmSignalRMessageReceiverModelSynchronizator, AdmSignalRMessageReceiverModelSynchronizator>();
            IocContainer.RegisterType<IAdmSignalRMessageReceiverMessageSynchronizator, AdmSignalRMessageReceiverMessageSynchronizator>();
            IocContainer.RegisterType<IMessageTypeChecker, MessageTypeChecker>();
            // RegisterToCollection adds to one IModelSynchronizator collection rather than
            // replacing an entry. The item-delete, item and whole-model synchronizators are all
            // kept, and a consumer of the collection receives all three.
            IocContainer.RegisterToCollection<IModelSynchronizator, ItemDeleteSynchronizator>();
            IocContainer.RegisterToCollection<IModelSynchronizator, ItemSynchronizator>();
            IocContainer.RegisterToCollection<IModelSynchronizator, ModelSynchronizator>();
            // This is registered under its internal interface only. The contracts'
            // IAdmSignalRCallbacks and IAnalysisModelModificator get no registration of their own
            // here.
            IocContainer.RegisterType<IAdmSignalRCallbacksInternal, AdmSignalRCallbacks>();
            IocContainer.RegisterType<IAnalysisModelModificatorInternal, AnalysisModelModificator>();
            IocContainer.RegisterType<IAwaitLoadAnalysisModelFromDiscInReceiver, AwaitLoadAnalysisModelFromDiscInReceiver>();
            IocContainer.RegisterType<IAwaitSaveAnalysisModelOnDiscInReceiver, AwaitSaveAnalysisModelOnDiscInReceiver>();
            IocContainer.RegisterType<IAwaitModelSynchronizationFromReceiver, AwaitModelSynchronizationFromReceiver>();
            // The self-hosted server is a lazy singleton, so one hub server serves the container
            // however many services are resolved.
            IocContainer.RegisterSingletonLazy<ISignalRServer, SignalRServerSelfHost>();
            // Both decorators wrap the singleton server and are singletons themselves. Their order
            // of registration decides which one wraps the other, so swapping these two lines
            // changes whether logging sees calls before or after the port-busy handling.
            IocContainer.RegisterDecorator<ISignalRServer, PortBusyForSignalRServerSelfHostHandler>(LifeStyle.Singleton);
            IocContainer.RegisterDecorator<ISignalRServer, LoggingSignalRServerSelfHost>(LifeStyle.Singleton);
            IocContainer.RegisterSingletonLazy<IStartUrlMakerService, StartUrlMakerService>();
            IocContainer.RegisterSingletonLazy<ISignalRServerStarter, SignalRServerStarter>();
        }

        /// <summary>
        /// Names the model exchanger extension module as the only dependency. The list is built
        /// anew on each call.
        /// </summary>
        protected override IReadOnlyList<IntegrationModuleBase> DependentModules() => new List<IntegrationModuleBase> { new ModelExchangerExtensionIntegrationModule() };
    }
}
