using System.Threading.Tasks;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.SafExchange.Core.Implementation.Navigation;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Export;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Import;
using GarveNor.CodeContracts;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <summary>
    /// Links the tool to the host and shows its screen: the SAF export when the input asks for an export, else
    /// the SAF import; then tells the host that the tool is ready.
    /// </summary>
    internal sealed class SafExchangeStartService : IStartService
    {
        private readonly IApplicationContextService contextService;
        private readonly IApplicationStoreService storeService;
        private readonly ISafExchangeApplicationLoader loader;
        private readonly ISafExchangeNavigation navigation;

        public SafExchangeStartService(IApplicationContextService contextService, IApplicationStoreService storeService, ISafExchangeApplicationLoader loader, ISafExchangeNavigation navigation)
        {
            this.contextService = Guard.IsNotNull(contextService, nameof(contextService));
            this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
            this.loader = Guard.IsNotNull(loader, nameof(loader));
            this.navigation = Guard.IsNotNull(navigation, nameof(navigation));
        }

        public async Task StartAsync()
        {
            await contextService.InitializeContextAsync();
            if (storeService.Context.UserSetting.IsExport)
            {
                await navigation.Navigate<SafExportComposedViewModel>();
            }
            else
            {
                await navigation.Navigate<SafImportComposedViewModel>();
            }

            loader.WriteFrameWorkReady();
        }
    }
}
