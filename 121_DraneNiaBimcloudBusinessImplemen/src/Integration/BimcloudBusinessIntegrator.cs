using System;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;

namespace DraneNia.Bimcloud.Business.Integration.Integration
{
    /// <summary>
    /// Boots its own container with the BIMcloud module, so the client's internal classes stay
    /// hidden from the application's container.
    /// </summary>
    public sealed class BimcloudBusinessIntegrator : IBimcloudBusinessIntegrator, IDisposable
    {
        private readonly BootstrapperBase bootstrapper = new BootstrapperBase();
        private readonly IInversionOfControlResolver container;

        public BimcloudBusinessIntegrator()
        {
            container = bootstrapper.Boostrapp<BimcloudBusinessIntegrationModule>();
        }

        public TService GetService<TService>() where TService : class
        {
            return container.Resolve<TService>();
        }

        public void Dispose()
        {
            bootstrapper.Dispose();
        }
    }
}
