/*
 * Binds the application event handler base to the callback service resolved through the IoC
 * adapter; the class adds no members, so it behaves as ApplicationEventHandlersBase does.
 */
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
  internal sealed class ApplicationEventHandlers : ApplicationEventHandlersBase, IApplicationEventHandlers
  {
    public ApplicationEventHandlers(IIocAdapter<Kernel.Common.Contracts.CallBacks.IApplicationCallBacks> applicationCallBacks) : base(applicationCallBacks.GetServiceProxy())
    {
    }
  }
}
