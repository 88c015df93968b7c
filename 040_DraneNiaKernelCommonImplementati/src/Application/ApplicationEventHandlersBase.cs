/*
 * Adapts the IApplicationEventHandlers surface onto one injected IApplicationCallBacks store. Each
 * Add method registers a handler under a payload type and returns the store's token, which
 * DoUnregisterCallBack later takes back. Each Call method runs the handlers registered for the
 * payload's type. No state is held here besides the store reference, so handler classes sharing
 * one store instance see the same registrations.
 */
using System;
using System.Collections.Generic;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Implementation.Application
{
    /// <summary>
    /// call backs
    /// </summary>
    public abstract class ApplicationEventHandlersBase : IApplicationEventHandlers
    {
        /// <summary>
        /// call backs
        /// </summary>
        private readonly IApplicationCallBacks applicationCallBacks;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="applicationCallBacks"></param>
        protected ApplicationEventHandlersBase(IApplicationCallBacks applicationCallBacks)
        {
            // A null store fails construction at once rather than on the first forwarded call.
            this.applicationCallBacks = Guard.IsNotNull(applicationCallBacks, nameof(applicationCallBacks));
        }

        /// <inheritdoc cref="IApplicationCallBacks"/>
        public bool DoUnregisterCallBack(ApplicationCallBackToken token)
        {
            return applicationCallBacks.DoUnregisterCallBack(token);
        }

        /// <inheritdoc cref="IApplicationCallBacks"/>
        public ApplicationCallBackToken AddApplicationEventChangeHandler(Action<ApplicationPayload> handler, Type payloadType)
        {
            // The store wraps plain actions so they still yield an empty result when run
            // synchronously.
            return applicationCallBacks.RegisterCallBack(handler, payloadType);
        }

        /// <inheritdoc cref="IApplicationCallBacks"/>
        public ApplicationCallBackToken AddApplicationEventHandlerResult(Func<ApplicationPayload, ApplicationCallBackResult> handler, Type payloadType)
        {
            return applicationCallBacks.RegisterCallBackResult(handler, payloadType);
        }

        /// <inheritdoc cref="IApplicationCallBacks"/>
        public ApplicationCallBackToken AddApplicationAsyncEventChangeHandler(Func<ApplicationPayload, System.Threading.Tasks.Task> handler, Type payloadType)
        {
            return applicationCallBacks.RegisterCallBackAsync(handler, payloadType);
        }

        /// <inheritdoc cref="IApplicationCallBacks"/>
        public void CallApplicationEvent(ApplicationPayload payLoad)
        {
            // Runs only the synchronously registered handlers; their results are dropped.
            applicationCallBacks.ApplyCallBacks(payLoad);
        }

        /// <inheritdoc cref="IApplicationCallBacks"/>
        public IReadOnlyList<ApplicationCallBackResult> CallApplicationEventResult(ApplicationPayload payLoad)
        {
            // Same run as CallApplicationEvent, but returns one result per synchronous handler.
            return applicationCallBacks.ApplyCallBacks(payLoad);
        }

        /// <inheritdoc cref="IApplicationCallBacks"/>
        public void CallApplicationEventAsync(ApplicationPayload payLoad)
        {
            // Starts only the async handlers and returns without waiting; the task from the store
            // is not kept.
            applicationCallBacks.ApplyCallBacksAsync(payLoad);
        }

        /// <inheritdoc />
        public bool IsEventRegistered(Type payload)
        {
            return applicationCallBacks.IsEventRegistered(payload);
        }
    }
}
