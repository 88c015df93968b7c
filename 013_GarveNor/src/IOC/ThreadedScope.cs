namespace GarveNor.IOC
{
    using SimpleInjector;
    using SimpleInjector.Lifestyles;

    /// <summary>
    /// Thread scope implementation.
    /// </summary>
    public sealed class ThreadedScope : ScopedServiceProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadedScope"/> class.
        /// </summary>
        /// <param name="container">Inversion of control container.</param>
        internal ThreadedScope(Container container) : base(ThreadScopedLifestyle.BeginScope(container))
        {
        }
    }
}
