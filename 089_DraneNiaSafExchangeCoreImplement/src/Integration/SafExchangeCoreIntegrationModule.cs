/*
 * Registers the SAF exchange core services and embedded view models in the IoC container and names
 * the kernel MvvmCross module this one depends on. Registration runs in three steps: first a
 * transient exporter, then the lazy singletons, then the embedded view models.
 */
using System.Collections.Generic;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Integration;
using DraneNia.SafExchange.Core.Contracts.Application;
using DraneNia.SafExchange.Core.Implementation.Application;
using DraneNia.SafExchange.Core.Implementation.Application.Export;
using DraneNia.SafExchange.Core.Implementation.Communication;
using DraneNia.SafExchange.Core.Implementation.Infrastructure;
using DraneNia.SafExchange.Core.Implementation.Navigation;
using DraneNia.SafExchange.Core.Implementation.ViewModels.CssMapping;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Export;
using DraneNia.SafExchange.Core.Implementation.ViewModels.ProfileLibrary;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Shared;

namespace DraneNia.SafExchange.Core.Implementation.Integration
{
    public sealed class SafExchangeCoreIntegrationModule : IntegrationModuleBase
    {
        /// <summary>
        /// Called by the module base class to add this module's own registrations. The three
        /// helpers register different interfaces, so none of them overrides a mapping made by
        /// another.
        /// </summary>
        protected override void ModuleManualRegistrations()
        {
            RegisterTransient();
            RegisterSingletons();
            RegisterEmbeddedViewModels();
        }

        private void RegisterTransient()
        {
            // Uses RegisterType, which this module groups under transient registrations, so the
            // exporter for SafExchangeOutputJsonCore is kept apart from the shared singletons
            // below.
            IocContainer.RegisterType<IApplicationStateExporter<SafExchangeOutputJsonCore>, ApplicationStateExporter<SafExchangeOutputJsonCore>>();
        }

        private void RegisterSingletons()
        {
            // Each service here is registered as a lazy singleton, so the view models that inject
            // the store, the context service, the loaders or the file reader/writer all share the
            // one registered instance.
            IocContainer.RegisterSingletonLazy<ISafExchangeEventConnector, SafExchangeEventConnector>();
            IocContainer.RegisterSingletonLazy<ISafExchangeApplicationLoader, SafExchangeApplicationLoader>();
            IocContainer.RegisterSingletonLazy<ISafExchangeExportApplicationLoader, SafExchangeExportApplicationLoader>();
            IocContainer.RegisterSingletonLazy<IProfileLibraryInitializer, ProfileLibraryInitializer>();
            IocContainer.RegisterSingletonLazy<ISafExchangeNavigation, SafExchangeNavigation>();
            // SafExchangeStartService fills IStartService, and SafExchangeStartViewModel receives
            // that service through its constructor.
            IocContainer.RegisterSingletonLazy<IStartService, SafExchangeStartService>();
            IocContainer.RegisterSingletonLazy<IApplicationEventHandlers, ApplicationEventHandlers>();
            IocContainer.RegisterSingletonLazy<IApplicationStoreService, ApplicationStoreService>();
            IocContainer.RegisterSingletonLazy<IApplicationContextService, ApplicationContextService>();
            IocContainer.RegisterSingletonLazy<ISafExchangeFileReaderWriter, SafExchangeFileReaderWriter>();
            IocContainer.RegisterSingletonLazy<ISafExchangeApplicationSharedDataService, SafExchangeApplicationSharedDataService>();
            IocContainer.RegisterSingletonLazy<IApplicationCommunicator, ApplicationCommunicator>();
            IocContainer.RegisterSingletonLazy<ISafExchangeExternal, SafExchangeExternal>();
            IocContainer.RegisterSingletonLazy<ISafExchangeExportFileSaver, SafExchangeExportFileSaver>();
            // The internal SafExchangeConstants becomes reachable from other code only through the
            // ISafExchangeConstants interface.
            IocContainer.RegisterSingletonLazy<ISafExchangeConstants, SafExchangeConstants>();
        }


        private void RegisterEmbeddedViewModels()
        {
            // Each embedded view model is resolved as IMvvmCrossEmbeddedViewModel of its own type.
            // SafCssMappingViewModel, for one, receives the profile library this way and casts it
            // back to ProfileLibraryViewModel.
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<SafCssMappingViewModel>, SafCssMappingViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<ProfileLibraryViewModel>, ProfileLibraryViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<SafProgressViewModel>, SafProgressViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<SafCommandsViewModel>, SafCommandsViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<SafFileExportViewModel>, SafFileExportViewModel>();
        }

        /// <summary>
        /// Lists the modules this one needs. The method returns only the kernel MvvmCross
        /// integration module, as a new instance on each call.
        /// </summary>
        protected override IReadOnlyList<IntegrationModuleBase> DependentModules()
        {
            return new List<IntegrationModuleBase>()
            {
                new MvvmCrossKernelIntegrationModule()
            };
        }
    }
}
