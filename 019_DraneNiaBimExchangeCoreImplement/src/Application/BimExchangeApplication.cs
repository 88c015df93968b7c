/*
 * Registers the BimExchange application with MvvmCross and prepares its sign-in service.
 * Initialize bootstraps the business and MvvmCross integration modules against the global IoC
 * provider and the core application instance, then sets the start view model. RunAppStart is a
 * separate step that takes an application context. It resolves its services from the provider, so
 * the bootstrapping must already have run.
 */
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using GarveNor.CodeContracts;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.BimExchange.Core.Implementation.Integration;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.ViewModels.AppStart;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.BimExchange.Core.Models.Infrastructure;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.BimExchange.Core.Implementation.CoreModel;

namespace DraneNia.BimExchange.Core.Implementation.Application
{
    public class BimExchangeApplication : MvxApplication
    {
        #region Public properties or functions
        public override void Initialize()
        {
            InitializeWithProvider(Mvx.IoCProvider,  MvvmCrossCoreApplication.Instance());
            RegisterAppStart<BimExchangeStartViewModel>();
        }
        public static void InitializeWithProvider(IMvxIoCProvider ioCProvider, IMvvmCrossCoreApplication coreApp)
        {
            ioCProvider.IsNotNull("ioCProvider");
            coreApp.IsNotNull("coreApp");

            coreApp.BoostrappBusiness<ModelExchangerExtensionIntegrationModule>();
            coreApp.BoostrappMvvmCross<BimExchangeCoreIntegrationModule>(ioCProvider);
        }
        public static void RunAppStart(IMvxIoCProvider ioCProvider, BimExchangeApplicationContext context)
        {
            context.IsNotNull("context");
            ioCProvider.IsNotNull("ioCProvider");

            var contextService = ioCProvider.Resolve<IBimExchangeApplicationContextService>();
            // Runs before the authentication setup because InitializeContext there calls the
            // getter at once and rejects a null setting.
            contextService.InitializeContext(context);

            var authService = ioCProvider.Resolve<IBimExchangeAuthenticationService>();
            // The lambda reads contextService.Setting on every call, so the authentication service
            // sees whatever setting is held at that moment, not a copy taken now.
            authService.InitializeContext(() => contextService.Setting.BimPlusSettings);

            var coreModel = ioCProvider.Resolve<ICoreModelService>();

        }
        #endregion
    }
}
