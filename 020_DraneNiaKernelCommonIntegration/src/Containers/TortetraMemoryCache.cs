using System;
using System.Collections.Concurrent;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Modules;

namespace DraneNia.Kernel.Common.Integration.Containers
{
    /// <summary>
    /// The main program's services kept in memory for its whole run: each is made once, the kernel's services by
    /// the common container, any other class by its parameterless constructor.
    /// </summary>
    public sealed class TortetraMemoryCache
    {
        private static readonly Lazy<TortetraMemoryCache> instance = new Lazy<TortetraMemoryCache>(() => new TortetraMemoryCache());
        private readonly ConcurrentDictionary<Type, object> services = new ConcurrentDictionary<Type, object>();
        private readonly IInversionOfControlResolver container;

        private TortetraMemoryCache()
        {
            container = new BootstrapperBase().Boostrapp<CommonIntegrationModule>();
        }

        public static TortetraMemoryCache Instance => instance.Value;

        public T Resolve<T>() where T : class
        {
            return (T)services.GetOrAdd(typeof(T), type => type.IsInterface || type.IsAbstract ? container.Resolve<T>() : Activator.CreateInstance(type, true));
        }
    }
}
