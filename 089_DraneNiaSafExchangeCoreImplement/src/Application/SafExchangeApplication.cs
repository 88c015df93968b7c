/*
 * Sets up the SAF exchange MvvmCross application. Business modules are bootstrapped into the core
 * application, then the integration module is bootstrapped against an IoC provider, and the start
 * view model is registered. The static helpers let a host run the same setup with its own
 * provider. They also let it later pass an application context to the registered context service.
 */
namespace DraneNia.SafExchange.Core.Implementation.Application
{
    using GarveNor.CodeContracts;
    using MvvmCross;
    using MvvmCross.IoC;
    using MvvmCross.ViewModels;
    using DraneNia.Kernel.Common.Models.Application;
    using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
    using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
    using DraneNia.Kernel.MvvmCross.Implementation.Application;
    using DraneNia.SafExchange.Core.Implementation.Integration;
    using DraneNia.SafExchange.Core.Implementation.ViewModels.AppStart;

    /// <summary>
    /// The custom MvxApplication.
    /// </summary>
    public class SafExchangeApplication : MvxApplication
    {
        /// <summary>
        /// See <see cref="MvxApplication.Initialize"/>.
        /// </summary>
        public override void Initialize()
        {
            // Uses the global MvvmCross provider and the core application singleton. A host that
            // calls InitializeWithProvider directly can supply other ones.
            InitializeWithProvider(Mvx.IoCProvider, MvvmCrossCoreApplication.Instance());

            RegisterAppStart<SafExchangeStartViewModel>();
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        public static void InitializeWithProvider(IMvxIoCProvider ioCProvider, IMvvmCrossCoreApplication coreApp)
        {
            Guard.IsNotNull(ioCProvider, nameof(ioCProvider));
            Guard.IsNotNull(coreApp, nameof(coreApp));

            // BoostrappBusiness runs before the MvvmCross integration module is bootstrapped. It
            // repeats the coreApp guard so it can also be called on its own.
            BoostrappBusiness(coreApp);

            coreApp.BoostrappMvvmCross<SafExchangeCoreIntegrationModule>(ioCProvider);
        }

        /// <summary>
        /// Initialize the business blocks.
        /// </summary>
        public static void BoostrappBusiness(IMvvmCrossCoreApplication coreApp)
        {
            Guard.IsNotNull(coreApp, nameof(coreApp));

            coreApp.BoostrappBusiness<ModelExchangerExtensionIntegrationModule>();
        }

        /// <summary>
        /// Run the App start.
        /// </summary>
        public static void RunAppStart(IMvxIoCProvider ioCProvider, ApplicationContext<SafExchangeInputJsonCore> context)
        {
            Guard.IsNotNull(context, nameof(context));
            Guard.IsNotNull(ioCProvider, nameof(ioCProvider));

            // Resolve needs IApplicationContextService to be registered in ioCProvider already.
            // The context is only handed on to it and is not kept in this class.
            var contextService = ioCProvider.Resolve<IApplicationContextService>();
            contextService.InitializeContext(context);
        }
    }
}
