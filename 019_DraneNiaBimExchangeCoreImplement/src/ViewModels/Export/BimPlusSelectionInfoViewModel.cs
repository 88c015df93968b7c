namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    using ModelExchanger.BimPlus.Client.Models;
    using ModelExchanger.BimPlus.Conversion.Contracts;
    using GarveNor.CodeContracts;
    using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
    using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
    using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
    using System.Threading.Tasks;
    using DraneNia.BimExchange.Core.Contracts.Application;

    /// <summary>
    /// View model for Bim plus selection info.
    /// </summary>
    public class BimPlusSelectionInfoViewModel : MvvmCrossViewModelBase, IMvvmCrossEmbeddedViewModel<BimPlusSelectionInfoViewModel>
    {
        /// <summary>
        /// Application context service.
        /// </summary>
        protected readonly IBimExchangeApplicationContextService appContextService;

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusSelectionInfoViewModel"/> class.
        /// </summary>
        /// <param name="appContextService"><see cref="IBimExchangeApplicationContextService"/> instance.</param>
        public BimPlusSelectionInfoViewModel(IBimExchangeApplicationContextService appContextService)
        {
            // --- properties ---
            this.appContextService = Guard.IsNotNull(appContextService, nameof(appContextService));
        }

        /// <inheritdoc />
        public override async Task Initialize()
        {
            await base.Initialize();
            // Bindings are refreshed after initialization, since the settings values are read on
            // demand and have no change notification of their own.
            await this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// BimPlusTeamSlug.
        /// </summary>
        public string BimPlusTeamSlug => appContextService.Setting?.BimPlusSettings?.Shared?.BimPlusTeamSlug ?? "";

        /// <summary>
        /// BimPlusUrl.
        /// </summary>
        public string BimPlusUrl => appContextService.Setting?.BimPlusSettings?.Shared?.BimPlusUrl ?? "";

        /// <summary>
        /// BimPlusProject.
        /// </summary>
        public string BimPlusProject => appContextService.Setting?.BimPlusSettings?.Shared?.BimPlusProject ?? "";

        /// <summary>
        /// BimPlusDivision.
        /// </summary>
        public string BimPlusDivision => appContextService.Setting?.BimPlusSettings?.Shared?.BimPlusDivision ?? "";

        /// <summary>
        /// Used for binding only to ensure title visibility.
        /// </summary>
        public bool IsAlwaysChecked { get => true; set { } }
    }
}
