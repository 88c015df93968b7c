using DraneNia.BimExchange.Core.Implementation.Authentication;
using System.Diagnostics;
using DraneNia.BimExchange.Core.Contracts.Application;
using MvvmCross.Commands;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using GarveNor.CodeContracts;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// BimPlus export files success view model
    /// </summary>
    public class BimPlusExportOkViewModel : BimPlusExportErrorViewModel
    {
        /// <summary>
        /// The authentication service.
        /// </summary>
        private readonly IBimExchangeAuthenticationService authenticationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportOkViewModel" /> class.
        /// </summary>
        /// <param name="appContextService">The application context service.</param>
        /// <param name="authenticationService">The authentication service.</param>
        public BimPlusExportOkViewModel(IBimExchangeApplicationContextService appContextService, IBimExchangeAuthenticationService authenticationService) : base(appContextService)
        {
            // Guarded because the portal command calls this service without a null check.
            this.authenticationService = Guard.IsNotNull(authenticationService, nameof(authenticationService));
        }

        /// <summary>
        /// Gets the bimplus portal link command.
        /// </summary>
        /// <value>The bimplus portal link command.</value>
        public IMvxCommand BimPlusPortalLinkCommand => new MvxCommand(this.BimPlusPortalLinkCommand_Execute, () => !this.IsBusy);

        /// <summary>
        /// Opens the BimPlus portal link.
        /// </summary>
        private void BimPlusPortalLinkCommand_Execute()
        {
            // A null link means no portal address is available, and the command then does nothing.
            string link = this.authenticationService.GetBimPlusLink();
            if (link != null)
            {
                // Process.Start opens the link through the operating system's default handler.
                Process.Start(link);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is asynchronous files upload.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is asynchronous file upload; otherwise, <c>false</c>.
        /// </value>
        public bool IsAsyncFileUpload => this.appContextService.Setting.BimPlusSettings.IsAsyncFileUpload;
    }
}
