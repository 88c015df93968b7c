/*
 * Reports the state of the export model to the view. It subscribes to core-model-changed events,
 * and once at construction and on each event it recomputes ProgressColor from the core model
 * service and raises notifications for every property. The busy and error flags are read from the
 * service each time they are accessed, so they are never out of date. ViewDestroy disposes the
 * view model, which unregisters the subscription.
 */
using System;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    public class BimExchangeExportModelViewModel : MvvmCrossViewModelBaseEmbedded
        , IMvvmCrossEmbeddedViewModel<BimExchangeExportModelViewModel>
        , IDisposable
    {
        private readonly DraneNia.BimExchange.Core.Implementation.CoreModel.ICoreModelService coreModelService;
        private readonly DraneNia.Kernel.Common.Models.App.ApplicationCallBackToken coreModelChangedEventToken;
        private readonly IBimExchangeApplicationEventHandlers eventHandlers;

        /// <summary>
        /// Starts Red and becomes LawnGreen only while IsModelOk held at the last handler run.
        /// </summary>
        public string ProgressColor { get; private set; } = "Red";

        public BimExchangeExportModelViewModel(
            IBimExchangeApplicationEventHandlers eventHandlers,
            CoreModel.ICoreModelService coreModelService)
        {
            this.eventHandlers = GarveNor.CodeContracts.Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
            // The returned token is the only handle Dispose can use to remove this handler.
            this.coreModelChangedEventToken = this.eventHandlers.AddApplicationEventChangeHandler(
                this.CoreModelChangedHandler,
                typeof(DraneNia.BimExchange.Core.Models.Events.CoreModelChangedEventPayLoad));
            this.coreModelService = GarveNor.CodeContracts.Guard.IsNotNull(coreModelService, nameof(coreModelService));

            // Runs the handler once without a payload, which the handler ignores, so the colour
            // matches the current model before any event arrives.
            CoreModelChangedHandler(null);
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.eventHandlers?.DoUnregisterCallBack(this.coreModelChangedEventToken);
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            this.Dispose();
        }

        /// <summary>
        /// Not cached: every read asks the service again, so the visibility flags follow the
        /// service's current busy state.
        /// </summary>
        public BimPlusExportAdmModelInfo ExportModelBusyInfo => this.coreModelService.GetExportModelBusyInfo();

        public bool IsProgressPendingVisible
        {
            get
            {
                return this.ExportModelBusyInfo.IsBusy;
            }
        }

        public bool IsProgressErrorVisible
        {
            get
            {
                // The error shows only when no export is running and the model is not OK; for
                // example, IsBusy true hides it whatever the model state.
                return !this.IsProgressPendingVisible && !IsModelOk();
            }
        }

        private void CoreModelChangedHandler(Kernel.Common.Models.App.ApplicationPayload payLoad)
        {
            if (IsModelOk())
            {
                ProgressColor = "LawnGreen";
            }
            else
            {
                ProgressColor = "Red";
            }
            RaiseAllPropertiesChanged();
        }

        private bool IsModelOk()
        {
            // Both checks must agree, pending false and OK true; any other combination counts as
            // not OK.
            if (this.coreModelService.IsActualExportModelPending() == false &&
                this.coreModelService.IsActualExportModelOk() == true)
            {
                return true;
            }
            return false;
        }
    }
}
