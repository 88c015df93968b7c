/*
 * Exposes the SAF exchange application to its host as a facade that holds only injected services.
 * The settings flags are read from the store's user setting on every access. Event registration
 * and raising go to eventHandlers, handler connection goes to the connector, and logging goes to
 * the logger proxy. A reload is routed to the export loader or the import loader, depending on the
 * IsExport setting.
 */
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.SafExchange.Core.Contracts.Application;
using DraneNia.SafExchange.Core.Implementation.Application.Export;
using System;
using System.Threading.Tasks;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <inheritdoc/>
    internal sealed class SafExchangeExternal : ISafExchangeExternal
    {
        private readonly IApplicationStoreService storeService;

        private readonly IApplicationContextService contextService;

        private readonly IApplicationEventHandlers eventHandlers;

        private readonly ILoggerFacadeEasy logger;

        private readonly ISafExchangeApplicationLoader loader;

        private readonly ISafExchangeExportApplicationLoader loaderExport;

        private readonly ISafExchangeEventConnector connector;

        /// <summary>
        /// Initializes a new instance of the <see cref="SafExchangeExternal"/> class.
        /// </summary>
        /// <param name="storeService">Argument for the storeService.</param>
        /// <param name="contextService">Argument for the contextService.</param>
        /// <param name="eventHandlers">Argument for the eventHandlers.</param>
        /// <param name="loader">Argument for the loader.</param>
        /// <param name="loaderExport">Argument for the loaderExport.</param>
        /// <param name="connector">Argument for the connector.</param>
        /// <param name="logger">Argument for the logger.</param>
        public SafExchangeExternal(IApplicationStoreService storeService, IApplicationContextService contextService, IApplicationEventHandlers eventHandlers, ISafExchangeApplicationLoader loader, ISafExchangeExportApplicationLoader loaderExport, ISafExchangeEventConnector connector, IIocAdapter<ILoggerFacadeEasy> logger)
        {
            this.connector = Guard.IsNotNull(connector, nameof(connector));
            this.loader = Guard.IsNotNull(loader, nameof(loader));
            this.loaderExport = Guard.IsNotNull(loaderExport, nameof(loaderExport));
            // Only the logger is injected through an IIocAdapter, so it alone is resolved to a
            // service proxy here.
            this.logger = Guard.IsNotNull(logger, nameof(logger)).GetServiceProxy();
            this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
            this.contextService = Guard.IsNotNull(contextService, nameof(contextService));
            this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
        }

        /// <inheritdoc/>
        public bool IsExport
        {
            get
            {
                // The value is not cached, so a later change to the user setting shows up on the
                // next read.
                return storeService.Context.UserSetting.IsExport;
            }
        }

        /// <inheritdoc/>
        public bool IsShowInTaskBar
        {
            get
            {
                return storeService.Context.UserSetting.IsShowInTaskBar;
            }
        }

        /// <inheritdoc/>
        public bool CanUserClose
        {
            get
            {
                return storeService.Context.UserSetting.CanUserClose;
            }
        }

        /// <inheritdoc/>
        public void UserApplicationClose()
        {
            contextService.UserApplicationClose();
        }

        /// <inheritdoc/>
        public ApplicationCallBackToken AddApplicationEventChangeHandler(Action<ApplicationPayload> handler, Type payloadType)
        {
            // The returned token is the one eventHandlers produces for this registration.
            return this.eventHandlers.AddApplicationEventChangeHandler(handler, payloadType);
        }

        /// <inheritdoc/>
        public void CallApplicationEvent(ApplicationPayload payLoad)
        {
            this.eventHandlers.CallApplicationEvent(payLoad);
        }

        /// <inheritdoc/>
        public string Log(string msg, Category category = Category.Info)
        {
            return this.logger.Log(msg, category);
        }

        /// <inheritdoc/>
        public async Task ApplicationReloadAsync()
        {
            // In export mode the export loader reloads synchronously. Otherwise the import loader
            // runs, and it does nothing unless an OpenFileEventPayload handler is registered.
            if (storeService.Context.UserSetting.IsExport)
            {
                this.loaderExport.ApplicationReload();
                return;
            }

            await this.loader.ApplicationReloadAsync();
        }

        /// <inheritdoc/>
        public void Connect(Action<ApplicationPayload> handler, Type type)
        {
            this.connector.Connect(handler, type);
        }

        /// <inheritdoc/>
        public void ConnectResult(Func<ApplicationPayload, ApplicationCallBackResult> handler, Type type)
        {
            // ConnectResult takes handlers that return a result; the loader reads the first such
            // result for its file-dialog and confirm events.
            this.connector.ConnectResult(handler, type);
        }

        /// <inheritdoc/>
        public bool IsConnected(Type type)
        {
            return this.connector.IsConnected(type);
        }

        /// <inheritdoc/>
        public void OnApplicationExit()
        {
        }
    }
}
