using System;
using SimpleInjector;

namespace GarveNor.IOC
{
    /// <summary>
    /// Resolves services from the container of an open scope and ends that scope when disposed.
    /// </summary>
    public abstract class ScopedServiceProviderBase : IScopedServiceProvider
    {
        private readonly Scope scope;

        protected ScopedServiceProviderBase(Scope scope)
        {
            this.scope = scope;
        }

        public T GetService<T>() where T : class
        {
            return (T)GetService(typeof(T));
        }

        public object GetService(Type serviceType)
        {
            return scope.GetInstance(serviceType);
        }

        public void Dispose()
        {
            scope.Dispose();
        }
    }
}
