using DraneNia.Kernel.Common.Contracts.Ioc;
using SimpleInjector;

namespace DraneNia.Kernel.Common.Implementation.Ioc
{
    /// <summary>
    /// The injector container creator.
    /// </summary>
    public static class IocContainerCreator
    {
        /// <summary>
        /// The create simple injector container.
        /// </summary>
        /// <returns>
        /// The <see cref="Container"/>.
        /// </returns>
        public static Container CreateSimpleInjectorContainer()
        {
            // Each call returns a new SimpleInjector container with default options.
            return new Container();
        }

        /// <summary>
        /// The create simple injector wrapper.
        /// </summary>
        /// <returns>
        /// The <see cref="IInversionOfControlContainer"/>.
        /// </returns>
        public static IInversionOfControlContainer CreateSimpleInjectorWrapper()
        {
            // Each call wraps a brand-new container, so registrations never carry over from one
            // wrapper to another.
            return new SimpleInjectorContainerWrapper(CreateSimpleInjectorContainer());
        }
    }
}
