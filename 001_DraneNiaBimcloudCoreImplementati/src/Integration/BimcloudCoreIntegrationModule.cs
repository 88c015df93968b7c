/*
 * Registers the Bimcloud core services and view models in the IoC container when the module is
 * integrated. ModuleManualRegistrations runs three groups: a transient state exporter, the
 * long-lived services and the embedded view models. The store, query, store modifier, file
 * reader/writer and communicator are registered as lazy singletons, so the components that receive
 * them share one store state. DependentModules declares the MvvmCross kernel module this module
 * relies on.
 */
using System.Collections.Generic;

using DraneNia.Bimcloud.Business.Integration.Integration;
using DraneNia.Bimcloud.Core.Contracts.Application;
using DraneNia.Bimcloud.Core.Contracts.BimcloudWeb;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Implementation.Application;
using DraneNia.Bimcloud.Core.Implementation.BimcloudWeb;
using DraneNia.Bimcloud.Core.Implementation.Communication;
using DraneNia.Bimcloud.Core.Implementation.Files;
using DraneNia.Bimcloud.Core.Implementation.Navigation;
using DraneNia.Bimcloud.Core.Implementation.Store;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.AppBar;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Commands;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Export;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Import;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Shared;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.MvvmCross.Integration;

namespace DraneNia.Bimcloud.Core.Implementation.Integration
{
    public sealed class BimcloudCoreIntegrationModule : IntegrationModuleBase
    {
        protected override void ModuleManualRegistrations()
        {
            RegisterTransient();
            RegisterSingletons();
            RegisterEmbeddedViewModels();
        }
        
        private void RegisterTransient()
        {
            // Registered with RegisterType, so each resolution can get its own exporter instance
            // for the Bimcloud output JSON type.
            IocContainer.RegisterType<IApplicationStateExporter<BimcloudOutputJsonCore>, ApplicationStateExporter<BimcloudOutputJsonCore>>();
        }
        private void RegisterSingletons()
        {
            IocContainer.RegisterSingletonLazy<IBimcloudBusinessIntegrator, BimcloudBusinessIntegrator>();
            // An open generic registration: any closed IBimcloudBusinessProxyService<T> maps to
            // BimcloudBusinessProxyService<T> with the same type argument. Unlike its neighbours,
            // it uses RegisterType rather than a singleton call.
            IocContainer.RegisterType(typeof(IBimcloudBusinessProxyService<>), typeof(BimcloudBusinessProxyService<>));
            IocContainer.RegisterSingletonLazy<IBimcloudExternal, BimcloudExternal>();
            IocContainer.RegisterSingletonLazy<IBimcloudApplicationStoreModifier, BimcloudApplicationStoreModifier>();
            IocContainer.RegisterSingletonLazy<IBimcloudApplicationStore, BimcloudApplicationStore>();
            IocContainer.RegisterSingletonLazy<IBimcloudApplicationQuery, BimcloudApplicationQuery>();
            IocContainer.RegisterSingletonLazy<IBimcloudNavigation, BimcloudNavigation>();
            // Binds the framework-wide start service interface to the Bimcloud start service.
            IocContainer.RegisterSingletonLazy<IStartService, BimcloudStartService>();
            IocContainer.RegisterSingletonLazy<IApplicationEventHandlers, BimcloudApplicationEventHandlers>();
            IocContainer.RegisterSingletonLazy<IBimcloudApplicationContextService, BimcloudApplicationContextService>();
            IocContainer.RegisterSingletonLazy<IBimcloudFileReaderWriter, BimcloudFileReaderWriter>();
            IocContainer.RegisterSingletonLazy<IBimcloudEventConnector, BimcloudEventConnector>();
            IocContainer.RegisterSingletonLazy<IBimcloudApplicationLoader, BimcloudApplicationLoader>();
            // The communicator's constructor needs the query, store modifier and event handlers
            // registered above.
            IocContainer.RegisterSingletonLazy<IApplicationCommunicator, BimcloudApplicationCommunicator>();
            IocContainer.RegisterSingletonLazy<IBimcloudWebCommunicator, BimcloudWebCommunicator>();

        }

        /// <summary>
        /// Each view model is registered under IMvvmCrossEmbeddedViewModel of its own type, so it
        /// is resolved by its concrete type through that interface.
        /// </summary>
        private void RegisterEmbeddedViewModels()
        {
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimcloudTreeViewModel>, BimcloudTreeViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimcloudExportViewModel>, BimcloudExportViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimcloudCommandsViewModel>, BimcloudCommandsViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimcloudAppBarViewModel>, BimcloudAppBarViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimcloudImportViewModel>, BimcloudImportViewModel>();
        }

        /// <summary>
        /// Builds a fresh list with a new module instance on every call.
        /// </summary>
        protected override IReadOnlyList<IntegrationModuleBase> DependentModules() =>
            new List<IntegrationModuleBase>
            {
                new MvvmCrossKernelIntegrationModule()
            };
    }
}
