using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.BimExchange.Core.Models.Events;
using DraneNia.BimExchange.Core.Models.ViewModel;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using System;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// BimPlusExport Status ViewModel shown during Tortetra disconnection
    /// </summary>
    public class BimPlusExportTortetraDisconnectionViewModel : MvvmCrossViewModelBaseParamNavigateBack<BimPlusExportTortetraDisconnectionViewModelContext>
    {
 
        #region Properties

            /// <summary>
            /// Checks wether the operation is finished
            /// </summary>
            private bool operationFinished = false;

        /// <summary>
        /// Gets the Tortetra disconnection operation color.
        /// </summary>
        /// <value>
        /// The tortetra diconnection operation color.
        /// </value>
        public string OperationColor { get; private set; } = "Red";

            /// <summary>
            /// Gets the check wether operation is finished.
            /// </summary>
            /// <value>
            /// The check wether the operation is finished.
            /// </value>
            public bool IsOperationFinished
            {
                get { return this.operationFinished; }
            }

            /// <summary>
            /// Gets a value indicating whether the progress bar is indeterminate or it's showing a percentage of operation processed.
            /// </summary>
            /// <value><c>true</c> if the wait cursor is indeterminate / otherwise <c>false</c>.</value>
            public bool IsProgressBarIsIndeterminate
            {
                get
                {
                    // The bar spins until a final write status arrives, then stops.
                    return !this.IsOperationFinished;
                }
            }
        #endregion

        /// <summary>
        /// The event service.
        /// </summary>
        private readonly IBimExchangeApplicationEventHandlers eventService;

        /// <summary>
        /// The core model changed event token.
        /// </summary>
        private readonly ApplicationCallBackToken coreModelChangedEventToken;

        /// <summary>
        /// Constructs a new instance of the class.
        /// </summary>
        public BimPlusExportTortetraDisconnectionViewModel(IBimExchangeApplicationEventHandlers eventService)
        {
            this.eventService = GarveNor.CodeContracts.Guard.IsNotNull(eventService, nameof(eventService));

            // The handler drives all state changes of this dialog; the token is kept for
            // unregistering it.
            this.coreModelChangedEventToken = this.eventService.AddApplicationEventChangeHandler(this.CoreModelChangedHandler, typeof(CoreModelChangedEventPayLoad));
            // Navigating back is blocked until a final write status has been received.
            this.CanNavigateBackExecute = () => this.operationFinished;

            DialogHeader = "Disconnection started !";
        }

        /// <summary>
        /// Initializes any data which needs to be initialized asynchronously (Called once by the MvxFramework)
        /// </summary>
        /// <returns>Task</returns>
        public override async System.Threading.Tasks.Task Initialize()
        {
            await base.Initialize();
            await RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Unregisters all event handlers, allowing the ViewModel to be garbage collected afterwards.
        /// </summary>
        public override void Unregister()
        {
            // Unregister only removes the event handler, so the dialog can still be shown after
            // it.
            Dispose();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.eventService?.DoUnregisterCallBack(this.coreModelChangedEventToken);
            }
        }

        /// <summary>
        /// Called when the view is destroyed.
        /// </summary>
        /// <param name="viewFinishing">if set to <c>true</c> [view finishing].</param>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The base ViewDestroy is not called here; only the event handler is removed.
            Dispose();
        }

        /// <summary>
        /// Event handler for the core model changed event (closing process operation).
        /// </summary>
        /// <param name="payload">The pay load.</param>
        private void CoreModelChangedHandler(ApplicationPayload payload)
        {
            CoreModelChangedEventPayLoad coreModelChangedEventPayLoad = payload.GetPayload<CoreModelChangedEventPayLoad>();
       
            // Undefine means the write has not reached a final state, so the dialog stays in its
            // started state.
            if (coreModelChangedEventPayLoad.ModelInPayload.ModelWriteStatus == ModelWriteStatus.Undefined)
            {
                return;
            }
            // Any defined status other than Succeeded counts as an error for the header and
            // colour.
            operationFinished = true;    
            Status = "Disconnection finished";
            DialogHeader = coreModelChangedEventPayLoad.ModelInPayload.ModelWriteStatus == ModelWriteStatus.Connected ? "Disconnection finished successfully !" : "Disconnection finished with error !";
            OperationColor = coreModelChangedEventPayLoad.ModelInPayload.ModelWriteStatus == ModelWriteStatus.Connected ? "LawnGreen" : "Red";
            // Needed because OperationColor and IsOperationFinished have no change notification of
            // their own.
            this.RaiseAllPropertiesChanged();

        }

        /// <summary>
        /// Gets or sets a value indicating the status.
        /// </summary>
        /// <value> The status.</value>
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                this.status = value;
                this.RaisePropertyChanged(() => this.Status);
            }
        }

        /// <summary>
        /// Gets or sets the dialog header.
        /// </summary>
        /// <value> The dialog header.</value>
        public string DialogHeader
        {
            get
            {
                return dialogHeader;
            }
            set
            {
                this.dialogHeader = value;
                this.RaisePropertyChanged(() => this.DialogHeader);
            }
        }

        /// <summary>
        /// The status.
        /// </summary>
        private string status = "Tortetra disconnection started .....";

        /// <summary>
        /// The dialog header.
        /// </summary>
        private string dialogHeader = "";
    }
}
