/*
 * Registers the BimExchange core services and embedded view models with the IoC container and
 * names the modules this one depends on. ModuleManualRegistrations first maps each contract
 * interface to its implementation with RegisterType, then calls RegisterSingletons for the
 * long-lived services and RegisterEmbeddedViewModels for the view models. DependentModules tells
 * the integration base which other module this one depends on.
 */
using System.Collections.Generic;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Contracts.Infrastructure;
using DraneNia.BimExchange.Core.Implementation.Application;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.BimExchange.Core.Implementation.Infrastructure;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Import;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Menu;
using DraneNia.BimExchange.Core.Implementation.ViewModels.ModelInformations;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Integration;

namespace DraneNia.BimExchange.Core.Implementation.Integration
{
    /// <summary>
    /// Integration module of the BimExchange core.
    /// </summary>
    public class BimExchangeCoreIntegrationModule : IntegrationModuleBase
    {
        /// <summary>
        /// Register interfaces and singletons.
        /// </summary>
        protected override void ModuleManualRegistrations()
        {
            IocContainer.RegisterType<IBimExchangeNavigation, BimExchangeNavigation>();
            IocContainer.RegisterType<IBimExchangeConstants, BimExchangeConstants>();
            IocContainer.RegisterType<IBimExchangeApplicationStateExporter, BimExchangeApplicationStateExporter>();
            // BimExchangeSetting is mapped under both the public and the internal setting
            // contract, so code asking for either interface is given that same implementation
            // type.
            IocContainer.RegisterType<IBimExchangeSetting, BimExchangeSetting>();
            IocContainer.RegisterType<IBimExchangeSettingInternal, BimExchangeSetting>();
            IocContainer.RegisterType<IShareAccessTokenReader, ShareAccessTokenReader>();
            // The remaining registrations are split into two helpers that run here, after the
            // plain type mappings above.
            RegisterSingletons();
            RegisterEmbeddedViewModels();
        }

        /// <summary>
        /// Groups the services registered through RegisterSingletonLazy rather than RegisterType,
        /// so they get whatever shared lifetime that registration method gives.
        /// </summary>
        private void RegisterSingletons()
        {
            IocContainer.RegisterSingletonLazy<IBimExchangeStartService, BimExchangeStartService>();
            IocContainer.RegisterSingletonLazy<IBimExchangeApplicationEventHandlers, BimExchangeApplicationEventHandlers>();
            // The authentication view model reads its BimPlus connection settings and writes them
            // back as JSON through this context service.
            IocContainer.RegisterSingletonLazy<IBimExchangeApplicationContextService, BimExchangeApplicationContextService>();
            IocContainer.RegisterSingletonLazy<ICoreModelService, CoreModelService>();
            IocContainer.RegisterSingletonLazy<IBimExchangeAuthenticationService, BimExchangeAuthenticationService>();
        }

        /// <summary>
        /// Registers each embedded view model under IMvvmCrossEmbeddedViewModel closed over its own
        /// concrete type, so a consumer resolves one by naming that type as the generic argument.
        /// </summary>
        private void RegisterEmbeddedViewModels()
        {
            // Adding a new embedded view model means adding a matching line here; without one,
            // resolving it through this interface has no mapping from this module.
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimExchangeApplicationBarViewModel>, BimExchangeApplicationBarViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimPlusExportSettingViewModel>, BimPlusExportSettingViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimExchangeModelInfoViewModel>, BimExchangeModelInfoViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimExchangeExportOptionsViewModel>, BimExchangeExportOptionsViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimPlusExportAppSettingViewModel>, BimPlusExportAppSettingViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimPlusImportSettingViewModel>, BimPlusImportSettingViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimExchangeExportModelViewModel>, BimExchangeExportModelViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimExchangeExportOptionsInternalViewModel>, BimExchangeExportOptionsInternalViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimPlusSelectionInfoViewModel>, BimPlusSelectionInfoViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimPlusExportComposedViewModel>, BimPlusExportComposedViewModel>();
            IocContainer.RegisterType<IMvvmCrossEmbeddedViewModel<BimPlusImportErrorEmbeddedViewModel>, BimPlusImportErrorEmbeddedViewModel>();
        }

        /// <summary>
        /// Create a enumerable of all module dependencies.
        /// </summary>
        /// <returns>IEnumerable.</returns>
        protected override IReadOnlyList<IntegrationModuleBase> DependentModules()
        {
            // The only dependency is the MvvmCross kernel module, which is the namespace that
            // supplies the embedded view model contract used above.
            return new List<IntegrationModuleBase>
            {
                new MvvmCrossKernelIntegrationModule(),
            };
        }
    }
}
