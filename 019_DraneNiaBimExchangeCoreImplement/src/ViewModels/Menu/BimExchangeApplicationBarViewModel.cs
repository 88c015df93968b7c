/*
 * Drives the application bar, which shows the user name, the file connection state and flags that
 * depend on the BIM mode, and offers log-out and disconnect commands. The constructor subscribes
 * to core-model change events and answers each one by raising change notifications for every
 * property, so the computed getters are read again. The subscription token is released in Dispose,
 * which ViewDestroy calls. Disconnecting picks the screen to return to, disconnects the core
 * model, records the disconnection and then navigates to the disconnection screen.
 */
using System;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Import;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.BimExchange.Core.Models.Events;
using DraneNia.BimExchange.Core.Models.ViewModel;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Menu
{
    public class BimExchangeApplicationBarViewModel : MvvmCrossViewModelBaseEmbedded,
        IMvvmCrossEmbeddedViewModel<BimExchangeApplicationBarViewModel>, IDisposable
    {
        private readonly ICoreModelService coreModelService;
        private readonly IBimExchangeApplicationContextService appContextService;
        private readonly IBimExchangeAuthenticationService authenticationService;
        private readonly ApplicationCallBackToken coreModelChangedEventToken;

        public BimExchangeApplicationBarViewModel(ICoreModelService coreModelService,
            IBimExchangeApplicationContextService appContextService,
            IBimExchangeAuthenticationService authenticationService)
        {
            this.authenticationService = authenticationService.IsNotNull(nameof(authenticationService));
            this.appContextService = appContextService.IsNotNull(nameof(appContextService));
            this.coreModelService = coreModelService.IsNotNull(nameof(coreModelService));

            // The handler ignores the payload because every displayed value is computed from
            // services when it is read.
            this.coreModelChangedEventToken = this.appContextService.EventHandlers.AddApplicationEventChangeHandler(
                actualModel =>
                {
                    this.RaiseAllPropertiesChanged();
                }, typeof(CoreModelChangedEventPayLoad));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional chain lets disposal go ahead even when EventHandlers is
                // null.
                this.appContextService?.EventHandlers?.DoUnregisterCallBack(this.coreModelChangedEventToken);
            }
        }

        /// <summary>
        /// Destroying the view is the point where the event subscription is released; the composed
        /// view model calls this from its own Dispose.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            Dispose();
        }
        
        /// <summary>
        /// Settings are looked up again on every read, so each property shows the current settings
        /// object.
        /// </summary>
        private BimPlusConnectionSetting Settings => this.appContextService.Setting.BimPlusSettings;

        public string UserName => this.Settings.BimPlusUserName;

        /// <summary>
        /// The enum is shown by its ToString name.
        /// </summary>
        public string TortetraFileState => this.Settings.Shared.TortetraFileBimPlusConnectionState.ToString();

        public bool IsConnectedMode => this.appContextService.Setting.IsConnectedMode();
        /// <summary>
        /// IsDisconnectAbleBimMode and IsFileConnectionStateVisible use the same condition: the BIM
        /// mode equals Connected.
        /// </summary>
        public bool IsDisconnectAbleBimMode =>
            this.appContextService.Setting.GetBimMode() == ApplicationBimMode.Connected;

        public bool IsFileConnectionStateVisible =>
            this.appContextService.Setting.GetBimMode() == ApplicationBimMode.Connected;

        /// <summary>
        /// Log-out is enabled whenever the view model is not busy.
        /// </summary>
        public IMvxCommand LogOutCommand =>
            this.CreateCommandWithIsBusyReThrowAsync(this.LogOutCommand_ExecuteAsync, () => !this.IsBusy);

        private async Task LogOutCommand_ExecuteAsync()
        {
            await this.authenticationService.LogOutAsync();
        }


        public IMvxCommand DisconnectCommand => this.CreateCommandWithIsBusyReThrowAsync(
            this.DisconnectCommand_ExecuteAsync, this.DisconnectCommand_CanExecute);

        private async Task DisconnectCommand_ExecuteAsync()
        {
            // The context, and with it the callback choice, is built before DisconnectModel and
            // WriteDisconnectBimPlus run, so GetBimMode is read before those calls could change
            // it.
            var ctxt = new BimPlusExportTortetraDisconnectionViewModelContext()
            {
                NavigationCallBack = this.GetNavigationCallBack(),
            };
            this.coreModelService.DisconnectModel();
            this.appContextService.WriteDisconnectBimPlus();
            await this.authenticationService.Navigation.Navigate<BimPlusExportTortetraDisconnectionViewModel, BimPlusExportTortetraDisconnectionViewModelContext>(ctxt);
        }

        /// <summary>
        /// The mode is checked once, when the callback is created. Connected leads back to the
        /// composed export screen, and any other mode leads to the composed import screen.
        /// </summary>
        private Func<Task<bool>> GetNavigationCallBack()
        {
            if (this.appContextService.Setting.GetBimMode() == ApplicationBimMode.Connected)
            {
                return () => this.authenticationService.Navigation.Navigate<BimPlusExportComposedViewModel>();
            }
            else
            {
                return () => this.authenticationService.Navigation.Navigate<BimPlusImportComposedViewModel>();
            }
        }

        /// <summary>
        /// Busy gives false, FileConnected gives false, and Connected with a ModelWriteStatus of
        /// Undefined gives false. Connected with any other write status gives true, as does any
        /// other mode.
        /// </summary>
        private bool DisconnectCommand_CanExecute()
        {
            if (this.IsBusy || this.appContextService.Setting.GetBimMode() == ApplicationBimMode.FileConnected)
            {
                return false;
            }

            if (this.appContextService.Setting.GetBimMode() == ApplicationBimMode.Connected &&
                this.coreModelService.ModelWriteStatus == ModelWriteStatus.Undefined)
            {
                return false;
            }

            return true;
        }
    }
}
