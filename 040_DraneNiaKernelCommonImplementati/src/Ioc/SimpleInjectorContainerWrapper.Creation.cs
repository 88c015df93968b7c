using GarveNor.CodeContracts;
using SimpleInjector;

namespace DraneNia.Kernel.Common.Implementation.Ioc
{
    /// <summary>
    /// creation of the wrapper; disposing it disposes the wrapped container
    /// </summary>
    public sealed partial class SimpleInjectorContainerWrapper
    {
        /// <summary>
        /// wraps the container
        /// </summary>
        /// <param name="iocContainer">simple injector container</param>
        public SimpleInjectorContainerWrapper(Container iocContainer) : base(iocContainer.IsNotNull(nameof(iocContainer)).Dispose)
        {
            this.iocContainer = iocContainer;
            // Transient disposables (pipes, watchers) are disposed by their users, so the container
            // is not verified on first resolve.
            this.iocContainer.Options.EnableAutoVerification = false;
        }
    }
}
