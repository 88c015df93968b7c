/*
 * Resolves T from a SimpleInjector container only when Resolve is called, not when the resolver is
 * built.
 */
using DraneNia.Kernel.Common.Contracts.Ioc;
using GarveNor.CodeContracts;
using SimpleInjector;

namespace DraneNia.Kernel.Common.Implementation.Ioc
{
    /// <summary>
    /// The simple injector resolver.
    /// </summary>
    internal sealed class SimpleInjectorResolver<T> : IResolver<T>
        where T : class
    {
        private readonly Container container;

        public SimpleInjectorResolver(Container container)
        {
            // A null container is rejected here, so Resolve can always reach a container.
            this.container = container.IsNotNull(nameof(container));
        }

        /// <inheritdoc />
        public T Resolve()
        {
            // Each call asks the container again, so T's registered lifestyle decides whether the
            // same object comes back.
            var result = this.container.GetInstance<T>();
            result.IsNotNull("Created object is NULL !");
            return result;
        }
    }
}
