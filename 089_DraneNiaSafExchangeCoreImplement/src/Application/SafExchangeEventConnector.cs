/*
 * Gives the SAF exchange its own connector contract by reusing ApplicationEventConnector and
 * passing the application event handlers straight to it.
 */
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Implementation.Events;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <inheritdoc cref="ISafExchangeEventConnector"/>
    internal sealed class SafExchangeEventConnector : ApplicationEventConnector, ISafExchangeEventConnector
    {
        public SafExchangeEventConnector(IApplicationEventHandlers eventHandlers)
            : base(eventHandlers)
        {
        }
    }
}
