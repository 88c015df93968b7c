using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Business.Integration.Integration
{
    /// <summary>
    /// Creates the service on first request and returns the same instance afterwards.
    /// </summary>
    public sealed class BimcloudBusinessProxyService<TService> : IBimcloudBusinessProxyService<TService> where TService : class
    {
        private readonly IBimcloudBusinessIntegrator integrator;
        private TService service;

        public BimcloudBusinessProxyService(IBimcloudBusinessIntegrator integrator)
        {
            this.integrator = integrator.IsNotNull(nameof(integrator));
        }

        public TService GetServiceProxy()
        {
            return service ?? (service = integrator.GetService<TService>());
        }
    }
}
