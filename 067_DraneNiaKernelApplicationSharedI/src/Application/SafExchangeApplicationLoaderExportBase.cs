/*
 * Base loader that sends a framework-ready signal to the store modifier and, on reload, clears the
 * stored model info only when a handler for SaveFileEventPayload is registered. The async reload
 * runs the synchronous reload and then awaits an already completed task, so it finishes
 * synchronously.
 */
using System;
using System.Threading.Tasks;
using DraneNia.Kernel.ApplicationShared.Implementation.Store;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.ApplicationShared.Implementation.Application
{
    /// <summary>
    /// implements interface IApplicationLoader for  Func(applicationInput, reload): applicationOutput
    /// </summary>
    public class SafExchangeApplicationLoaderExportBase<TInput, TOutput, TShared> : IApplicationLoaderWpf, INoIocResolve where TInput : ApplicationInputJsonBase,
    new()
where TOutput : ApplicationOutputJsonBase,
    new()
        where TShared : class, new()

    {
        private readonly IApplicationEventHandlers eventHandlers;
        /// <summary>
        /// Shared with subclasses, so overrides of the reload can make further store changes
        /// through it.
        /// </summary>
        protected ISafExchangeApplicationStoreModifierBase<TInput, TOutput, TShared> Modifier { get; }
        protected SafExchangeApplicationLoaderExportBase(ISafExchangeApplicationStoreModifierBase<TInput, TOutput, TShared> modifier, IApplicationEventHandlers eventHandlers)
        {
            Modifier = modifier;
            this.eventHandlers = eventHandlers;
        }

        public void WriteFrameWorkReady()
        {
           Modifier.FrameWorkReady();
        }


        public async Task ApplicationReloadAsync()
        {
            ApplicationReload();
            await Task.FromResult(true);
        }

        public virtual void ApplicationReload()
        {
            // Without a registered save-file handler the reload leaves the model info untouched;
            // overrides that call the base keep this guard.
            if (!eventHandlers.IsEventRegistered(typeof(SaveFileEventPayload))) return;
            Modifier.ClearModelInfo();
        }
    }
}
