using System;
using System.Collections.Concurrent;
using System.Linq;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Ioc;

namespace DraneNia.Kernel.Common.Implementation.Ioc
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// The container wrapper base.
    /// </summary>
    public class InjectorContainerWrapperBase
    {
        /// <summary>
        /// Gets the modules.
        /// </summary>
        protected readonly IList<Type> Modules = new List<Type>();

        /// <summary>
        /// The dispose call back method.
        /// </summary>
        protected readonly Action disposeCallBack;

        /// <summary>
        /// Initializes a new instance of the <see cref="InjectorContainerWrapperBase"/> class.
        /// </summary>
        /// <param name="disposeCallBack">
        /// The dispose call back method.
        /// </param>
        public InjectorContainerWrapperBase(Action disposeCallBack)
        {
            // The callback is required. Dispose is what runs it.
            this.disposeCallBack = disposeCallBack.IsNotNull(nameof(disposeCallBack));
        }
        
        /// <summary>
        /// Finalizes an instance of the <see cref="InjectorContainerWrapperBase"/> class.
        /// </summary>
        ~InjectorContainerWrapperBase()
        {
            // The finalizer passes false, so the callback runs only from an explicit Dispose.
            Dispose(false);
        }

        #region — IDisposable implementation —

        /// <inheritdoc />
        public void Dispose()
        {
            // Each call to Dispose runs the callback again. Nothing records that it already ran.
            Dispose(true);
            // The finalizer is suppressed after the callback has run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            this.disposeCallBack?.Invoke();
        }
        #endregion

        /// <inheritdoc />
        public void AddModuleRegistration(Type module)
        {
            // Only IntegrationModuleBase types are accepted. Adding the same type twice stores it
            // twice.
            this.CheckIsModule(module);
            this.Modules.Add(module);
        }

        /// <inheritdoc />
        public bool IsModuleRegistered(Type module)
        {
            this.CheckIsModule(module);
            // Compares exact Type identity, so a subclass does not count as its base module.
            return this.Modules.Any(item => item == module);
        }

        /// <summary>
        /// The check is assignable to.
        /// </summary>
        protected void CheckIsAssignableTo<TFrom, TTo>()
        {
            // Passes only when TTo can be assigned to TFrom. The string is the guard's failure
            // text.
            Guard.IsAssignableTo<TFrom>(typeof(TTo), "Type has to be assignable");
        }

        /// <summary>
        /// The check is module.
        /// </summary>
        /// <param name="module">
        /// The module.
        /// </param>
        protected void CheckIsModule(Type module)
        {
            // A null or non-module type throws here, before the list is read or changed.
            module.IsNotNull("module");
            Guard.IsAssignableTo<IntegrationModuleBase>(module, "Type has to be module");
        }
    }
}
