/*
 * Abstract base that exposes an application to an outside host. It reports the query's export,
 * taskbar and close flags, and passes close requests to the context service. It relays event
 * registration, event calls, logging and payload connections straight to the injected handlers,
 * connector and logger, adding no logic. Subclasses must supply ApplicationReloadAsync and may
 * override OnApplicationExit, which does nothing here. The class keeps no state beyond the
 * injected services, so its behaviour depends entirely on them.
 */
using System;
using System.Threading.Tasks;
using DraneNia.Kernel.ApplicationShared.Implementation.Store;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Events;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
namespace DraneNia.Kernel.ApplicationShared.Implementation.Application
{
    /// <summary>
    /// implements interface IApplicationExternal for Func(applicationQuery, applicationEventHandlers, applicationEvents, logger) : xxx, trrt applications
    /// 
    /// Write also your aditional methodes in dll spec application context handle
    /// < code >
    ///    async Task MyMethod() {
    ///			contextService.AddComputeMessage();
    ///			await base.whichIsneededForDuringsEcalc();
    ///			contextService.RemoveComputeMessage();
    ///		}
    /// </ code >
    /// </summary>
    public abstract class SafExchangeExternalBase<TInput, TOutput, TShared> : IWpfExternal, INoIocResolve where TInput : ApplicationInputJsonBase,
            new()
    where TOutput : ApplicationOutputJsonBase,
        new()
        where TShared : class, new()
    {
       
        protected ISafExchangeApplicationQueryBase<TInput, TOutput, TShared> Query { get; }
        protected IApplicationContextServiceWpf<TInput> ContextService { get; }
        protected IApplicationEventHandlers EventHandlers { get; }
        protected ILoggerFacadeEasy Logger { get; }
        protected IApplicationEventConnector Connector { get; }

        protected SafExchangeExternalBase(ISafExchangeApplicationQueryBase<TInput, TOutput, TShared> query, IApplicationContextServiceWpf<TInput> contextService, IApplicationEventHandlers eventHandlers, IApplicationEventConnector connector, ILoggerFacadeEasy logger)
        {
            Query = query;
            Connector = connector;
            Logger = logger;
            EventHandlers = eventHandlers;
            ContextService = contextService;
        }

        /// <summary>
        /// These three flags are read from the query on each access rather than cached, so they
        /// follow later changes in the query.
        /// </summary>
        public bool IsExport => Query.IsExport;
        public bool IsShowInTaskBar => Query.IsShowInTaskBar;
        public bool CanUserClose => Query.CanUserClose;
     
        public void UserApplicationClose()
        {
            ContextService.UserApplicationClose();
        }

        #region Event wrapping for extern send with IApplication interface which are not others handeld

        /// <summary>
        /// The token comes from the event handlers and is not stored here, so the caller is its
        /// only holder.
        /// </summary>
        public ApplicationCallBackToken AddApplicationEventChangeHandler(Action<ApplicationPayload> handler, Type payloadType)
        {
            return EventHandlers.AddApplicationEventChangeHandler(handler,payloadType);
        }

        public void CallApplicationEvent(ApplicationPayload payLoad)
        {
            EventHandlers.CallApplicationEvent(payLoad);
        }

        /// <summary>
        /// The category defaults to Log, and the returned string is whatever the logger returns.
        /// </summary>
        public string Log(string msg, Category category = Category.Log)
        {
            return Logger.Log(msg,category);
        }
        /// <summary>
        /// Connect registers a handler with no result, while ConnectResult registers one that
        /// yields an ApplicationCallBackResult; both are keyed by payload type.
        /// </summary>
        public void Connect(Action<ApplicationPayload> handler, Type type)
        {
            Connector.Connect(handler, type);
        }
        public void ConnectResult(Func<ApplicationPayload, ApplicationCallBackResult> handler, Type type)
        {
            Connector.ConnectResult(handler, type);
        }
        public bool IsConnected(Type type)
        {
           return Connector.IsConnected(type);
        }

        #endregion

        /// <summary>
        /// Abstract, so each concrete application decides how to reload; the base offers no
        /// default.
        /// </summary>
        public abstract Task ApplicationReloadAsync();
        public virtual void OnApplicationExit()
        {
           // nop
        }


    }
}
