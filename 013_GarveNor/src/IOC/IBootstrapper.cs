using System;

namespace GarveNor.IOC
{
    /// <summary>
    /// The container setup of one module; services are resolved through the scopes it creates.
    /// </summary>
    public interface IBootstrapper : IDisposable
    {
        IScopedServiceProvider CreateThreadedScope();

        IScopedServiceProvider CreateAsyncScope();

        void VerifyDependencyInjection();
    }
}
