/*
 * Attaches application event handlers to a shared handler registry, keeping at most one per event
 * type. Connect and ConnectResult use the same registrations dictionary. Once a type is connected
 * by either method, every later call for that type is ignored.
 */
#region

using System;
using System.Collections.Generic;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Events;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.App;

#endregion

namespace DraneNia.Kernel.Common.Implementation.Events
{
    public abstract class ApplicationEventConnector : IApplicationEventConnector, INoIocResolve
    {
        private readonly IApplicationEventHandlers eventHandlers;
        /// <summary>
        /// Only the keys matter; the stored value is always true.
        /// </summary>
        private readonly IDictionary<Type, bool> registrations = new Dictionary<Type, bool>();

        protected ApplicationEventConnector(IApplicationEventHandlers eventHandlers)
        {
            this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
        }

        public bool IsConnected(Type type)
        {
            return registrations.ContainsKey(type);
        }

        public void Connect(Action<ApplicationPayload> handler, Type type)
        {
            // A null handler or an already connected type is ignored silently; a null type makes
            // the dictionary lookup throw ArgumentNullException.
            if (handler == null || IsConnected(type)) return;

            eventHandlers.AddApplicationEventChangeHandler(handler, type);
            // The type is recorded only after the add succeeds, so a throwing add leaves it free
            // for another attempt.
            registrations[type] = true;
        }

        public void ConnectResult(Func<ApplicationPayload, ApplicationCallBackResult> handler, Type type)
        {
            if (handler == null || IsConnected(type)) return;

            eventHandlers.AddApplicationEventHandlerResult(handler, type);

            registrations[type] = true;
        }
    }
}
