/*
 * Provides the BIM exchange event handlers by passing the application callbacks proxy, resolved
 * through the IoC adapter, to ApplicationEventHandlersBase, which supplies all behavior.
 */
namespace DraneNia.BimExchange.Core.Implementation.Application
{
    using DraneNia.BimExchange.Core.Contracts.Application;
    using DraneNia.Kernel.Common.Contracts.CallBacks;
    using DraneNia.Kernel.Common.Implementation.Application;
    using DraneNia.Kernel.MvvmCross.Contracts.Ioc;

    internal sealed class BimExchangeApplicationEventHandlers : ApplicationEventHandlersBase, IBimExchangeApplicationEventHandlers
    {
        public BimExchangeApplicationEventHandlers(IIocAdapter<IApplicationCallBacks> applicationCallBacks)
            : base(applicationCallBacks.GetServiceProxy())
        {
        }
    }
}
