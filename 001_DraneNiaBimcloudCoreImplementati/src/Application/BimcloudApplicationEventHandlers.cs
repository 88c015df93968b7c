/*
 * Provides the Bimcloud event handler registry by passing the application callbacks, resolved as a
 * service proxy from the IoC adapter, to ApplicationEventHandlersBase, which supplies all of its
 * behaviour.
 */
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;

namespace DraneNia.Bimcloud.Core.Implementation.Application
{
    internal sealed class BimcloudApplicationEventHandlers : ApplicationEventHandlersBase, IApplicationEventHandlers
    {
        public BimcloudApplicationEventHandlers(IIocAdapter<IApplicationCallBacks> applicationCallBacks)
            : base(applicationCallBacks.GetServiceProxy())
        {
        }
    }
}
