using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using DraneNia.Bimcloud.Core.Implementation.Integration;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.AppStart;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Core.Implementation.Application;

/// <summary>
/// Application class for the generic web interface.
/// </summary>
public class BimcloudApplication : MvxApplication
{
    /// <inheritdoc/>
    public override void Initialize()
    {
        // Business services are bootstrapped before MvvmCross and the start view model is
        // registered last.
        InitializeWithProvider(Mvx.IoCProvider, MvvmCrossCoreApplication.Instance());
        RegisterAppStart<BimcloudStartViewModel>();
    }

    /// <summary>
    /// Initialize with the given <paramref name="ioCProvider"/> [Bootstrapper] and <paramref name="coreApp"/>.
    /// </summary>
    public static void InitializeWithProvider(IMvxIoCProvider ioCProvider, IMvvmCrossCoreApplication coreApp)
    {
        Guard.IsNotNull(ioCProvider, nameof(ioCProvider));
        Guard.IsNotNull(coreApp, nameof(coreApp));

        // Business registrations must exist before the MvvmCross module is bootstrapped on top of
        // them.
        BootstrapBusiness(coreApp);
        coreApp.BoostrappMvvmCross<BimcloudCoreIntegrationModule>(ioCProvider);
    }

    /// <summary>
    /// Bootstrap all interfaces for Model Exchanger without providing an IOC.
    /// </summary>
    public static void BootstrapBusiness(IMvvmCrossCoreApplication coreApp)
    {
        Guard.IsNotNull(coreApp, nameof(coreApp));
        // Registers business services only, so it can run without an IoC provider, as the WPF
        // start-up does.
        coreApp.BoostrappBusiness<ModelExchangerExtensionIntegrationModule>();
    }

    /// <summary>
    /// Run the wpf model exchanger start up.
    /// </summary>
    public static void RunAppStart(IMvxIoCProvider ioCProvider, ApplicationContext<BimcloudInputJsonCore> context)
    {
        Guard.IsNotNull(context, nameof(context));
        Guard.IsNotNull(ioCProvider, nameof(ioCProvider));
        
        // Requires InitializeWithProvider to have run so the context service can be resolved.
        var starter = ioCProvider.Resolve<IBimcloudApplicationContextService>();
        starter.InitializeContext(context);
    }
}
