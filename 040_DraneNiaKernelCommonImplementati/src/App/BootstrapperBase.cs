using System;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.Kernel.Common.Implementation.App
{
    /// <summary>
    /// bootstrapper base class
    /// </summary>
    public class BootstrapperBase : IDisposable
    {
        /// <summary>
        /// ioc container
        /// </summary>
        private readonly IInversionOfControlContainer iocContainer;

        /// <summary>
        /// ctor
        /// </summary>
        public BootstrapperBase()
        {
            // The container is built here, and Dispose disposes it.
            this.iocContainer = IocContainerCreator.CreateSimpleInjectorWrapper();
        }

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="iocContainer">ioc container</param>
        public BootstrapperBase(IInversionOfControlContainer iocContainer)
        {
            // A container passed in is also disposed by Dispose, so the caller hands over
            // ownership.
            this.iocContainer = Guard.IsNotNull(iocContainer, nameof(iocContainer));
        }

        /// <summary>
        /// ioc container register
        /// </summary>
        public IInversionOfControlResolver Container => iocContainer;

        /// <summary>
        /// boostrapp starter method
        /// </summary>
        /// <param name="logAction">log action</param>
        /// <typeparam name="TModule">type of module</typeparam>
        /// <returns>resolver for ioc</returns>
        public IInversionOfControlResolver Boostrapp<TModule>(Action<string, Category> logAction = null) where TModule : IntegrationModuleBase, new()
        {
            var module = new TModule();
            // The module registers services before anything is resolved. Resolving ILogger below
            // depends on the module having registered it.
            module.Initialize(iocContainer);

            if (null != logAction)
            {
                //set log action
                var logger = iocContainer.Resolve<ILogger>();
                // The log action is attached only after module initialization, so messages logged
                // while the module initializes do not reach it.
                logger.RegisterLogAction(logAction);
            }

            // This is the same container the bootstrapper owns, and disposing the bootstrapper
            // disposes it.
            return iocContainer;
        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing">dispose managed</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                iocContainer?.Dispose();
            }
        }
    }
}
