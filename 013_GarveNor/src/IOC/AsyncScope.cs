namespace GarveNor.IOC
{
    using SimpleInjector;
    using SimpleInjector.Lifestyles;

    /// <summary>
    /// Async scope implementation.
    /// </summary>
    public sealed class AsyncScope : ScopedServiceProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncScope"/> class.
        /// </summary>
        /// <param name="container">Inversion of control container.</param>
        internal AsyncScope(Container container) : base(AsyncScopedLifestyle.BeginScope(container))
        {
        }
    }
}
