using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Ioc;

namespace DraneNia.Kernel.Common.Implementation.Ioc
{
    /// <summary>
    /// The base of integration modules.
    /// </summary>
    public abstract class IntegrationModuleBase
    {
        /// <summary>
        /// Gets container in modules.
        /// </summary>
        protected IInversionOfControlContainer IocContainer { get; private set; }

        /// <summary>
        /// Initializes the module in the container.
        /// </summary>
        /// <param name="iocContainer">
        /// The ioc container.
        /// </param>
        public void Initialize(IInversionOfControlContainer iocContainer)
        {
            // Dependencies come first, then convention registrations, then manual ones, so a
            // module can use what its dependencies registered. This module itself is not recorded
            // in the container here.
            this.IocContainer = iocContainer.IsNotNull(nameof(iocContainer));
            this.RegisterDependencyModules();
            this.ModuleRegistrationsByConvention();
            this.ModuleManualRegistrations();
        }

        /// <summary>
        /// The register dependency modules.
        /// </summary>
        private void RegisterDependencyModules()
        {
            var dependencyModuleTypes = this.DependentModules();
            // A null or empty list means the module has no dependencies.
            if (dependencyModuleTypes == null || dependencyModuleTypes.Any() == false)
            {
                return;
            }
            foreach (var dependency in dependencyModuleTypes)
            {
                this.RegisterDependencyModule(dependency);
            }
        }

        /// <summary>
        /// The register dependency module.
        /// </summary>
        /// <param name="dependencyModule">
        /// The dependency module type.
        /// </param>
        private void RegisterDependencyModule(IntegrationModuleBase dependencyModule)
        {
            dependencyModule.IsNotNull("dependencyModule");
            // A dependency already recorded in the container is skipped, so a module shared by
            // several others is set up only once.
            if (this.IsModuleInitialized(dependencyModule) == true)
            {
                return;
            }
            // Initialize runs before the module is recorded, so its own dependencies register
            // first. While it runs, it is not yet seen as registered.
            dependencyModule.Initialize(this.IocContainer);
            this.IocContainer.AddModuleRegistration(dependencyModule.GetType());
        }

        /// <summary>
        /// Registrations by convention.
        /// </summary>
        protected virtual void ModuleRegistrationsByConvention()
        {
        }

        /// <summary>
        /// The manual registrations of module.
        /// </summary>
        protected abstract void ModuleManualRegistrations();

        /// <summary>
        /// The modules this module depends on.
        /// </summary>
        /// <returns>
        /// The dependent modules.
        /// </returns>
        protected virtual IReadOnlyList<IntegrationModuleBase> DependentModules()
        {
            // By default a module has no dependencies.
            return new List<IntegrationModuleBase>();
        }

        /// <summary>
        /// The is module initialized.
        /// </summary>
        /// <param name="dependencyModuleType">
        /// The dependency module type.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool IsModuleInitialized(IntegrationModuleBase dependencyModuleType)
        {
            dependencyModuleType.IsNotNull(nameof(dependencyModuleType));
            // Checks by runtime type, so two instances of the same module class count as one.
            return this.IocContainer.IsModuleRegistered(dependencyModuleType.GetType());
        }
    }
}
