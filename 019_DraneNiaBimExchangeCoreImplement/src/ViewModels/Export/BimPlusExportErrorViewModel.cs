using DraneNia.BimExchange.Core.Contracts.Application;
using MvvmCross.Commands;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using GarveNor.CodeContracts;
using System.Threading.Tasks;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// BimPlus export files error view model
    /// </summary>
    public class BimPlusExportErrorViewModel : MvvmCrossViewModelBase
    {
        /// <summary>
        /// The application context service.
        /// </summary>
        protected readonly IBimExchangeApplicationContextService appContextService;

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportErrorViewModel" /> class.
        /// </summary>
        /// <param name="appContextService">The application context service.</param>
        public BimPlusExportErrorViewModel(IBimExchangeApplicationContextService appContextService)
        {
            // The service is used lazily by both commands, so a null must be rejected here rather
            // than on first click.
            this.appContextService = Guard.IsNotNull(appContextService, nameof(appContextService));
        }

        /// <summary>
        /// Initializes any data which needs to be initialized asynchronously (Called once by the MvxFramework)
        /// </summary>
        /// <returns>Task</returns>
        public override async Task Initialize()
        {
            await base.Initialize();
            // Refreshes bindings once initialisation ends so properties read from the context
            // service show current values.
            await this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Gets the done command.
        /// </summary>
        /// <value>The done command.</value>
        public IMvxCommand DoneCommand => new MvxCommand(this.appContextService.HideApplication, () => !this.isBusy);

        /// <summary>
        /// Gets the show error file command.
        /// </summary>
        /// <value>The show error file command.</value>
        public IMvxCommand ShowErrorFileCommand => new MvxCommand(() =>
        {
            // Opening the error report is left to the application context service.
            this.appContextService.ShowErrorBimExport();
        }, () => !this.isBusy);
    }
}
