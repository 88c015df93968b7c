/*
 * Exposes the shared ApplicationEventConnector under the Bimcloud connector interface, passing the
 * event handlers to the base class and adding no behaviour of its own.
 */
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Events;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Implementation.Events;

namespace DraneNia.Bimcloud.Core.Implementation.Application;

internal sealed class BimcloudEventConnector : ApplicationEventConnector, IBimcloudEventConnector, IApplicationEventConnector, INoIocResolve
{
    public BimcloudEventConnector(IApplicationEventHandlers eventHandlers) : base(eventHandlers)
    {
    }


}
