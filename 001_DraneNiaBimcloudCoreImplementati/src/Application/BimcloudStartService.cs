/*
 * Runs the tool's start-up in a fixed order. The host context is initialised, then the
 * authentication view is shown, and only after both awaited steps does the loader report the
 * framework ready.
 */
using System.Threading.Tasks;
using DraneNia.Bimcloud.Core.Implementation.Navigation;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Authentication;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Core.Implementation.Application
{
    /// <summary>
    /// Links the tool to the host, shows the log-in and tells the host that the tool is ready.
    /// </summary>
    internal sealed class BimcloudStartService : IStartService
    {
        private readonly IBimcloudApplicationContextService contextService;
        private readonly IBimcloudApplicationLoader loader;
        private readonly IBimcloudNavigation navigation;

        public BimcloudStartService(IBimcloudApplicationContextService contextService, IBimcloudApplicationLoader loader, IBimcloudNavigation navigation)
        {
            this.contextService = Guard.IsNotNull(contextService, nameof(contextService));
            this.loader = Guard.IsNotNull(loader, nameof(loader));
            this.navigation = Guard.IsNotNull(navigation, nameof(navigation));
        }

        /// <summary>
        /// Each step waits for the one before it. If initialisation or navigation throws,
        /// WriteFrameWorkReady is never reached and the exception goes to the caller.
        /// </summary>
        public async Task StartAsync()
        {
            await contextService.InitializeContextAsync();
            await navigation.Navigate<BimcloudAuthenticationViewModel>();
            // This is the last step, so the ready signal comes only once the log-in view is up.
            loader.WriteFrameWorkReady();
        }
    }
}
