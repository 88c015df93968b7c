/*
 * Backs a progress indicator for the SAF exchange view. It subscribes to application progress
 * events and mirrors their busy flag into IsBusy. While busy, the pending indicator is visible;
 * otherwise the other indicator shows. Its color is LawnGreen when the store reports a successful
 * exchange with every cross-section mapped, and Red in every other case. Dispose unregisters the
 * progress handler with the token kept from construction.
 */
using GarveNor.CodeContracts;


using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.SafExchange.Core.Implementation.Application;


using System.Linq;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.Shared
{
    public class SafProgressViewModel : MvvmCrossViewModelBaseDispose, IMvvmCrossEmbeddedViewModel<SafProgressViewModel>
    {
        private readonly IApplicationStoreService storeService;
        private readonly IApplicationEventHandlers eventHandlers;
        private readonly ApplicationCallBackToken progressEventHandlerToken;
        private readonly ICrossSectionMappingService mappingService;

        private bool disposedInternal = false;

        public SafProgressViewModel(
                                      IApplicationStoreService storeService,
                                      IApplicationEventHandlers eventHandlers,
                                      IIocAdapter<ICrossSectionMappingService> mappingService
                                   ) : base()
        {
            this.mappingService = mappingService.AsNotNull().GetServiceProxy();
            this.eventHandlers = eventHandlers.AsNotNull();
            this.storeService = storeService.AsNotNull();
            // Subscribed after the service fields are set, since later property reads use
            // storeService and mappingService.
            progressEventHandlerToken = this.eventHandlers.AddApplicationEventChangeHandler(ProgressEventHandler, typeof(ApplicationProgressEventPayload));



        }

        public override bool IsBusy
        {
            set
            {
                // Raising all properties makes the visibility flags and ProgressColor, all
                // derived, re-read after a busy change.
                base.IsBusy = value;
                this.RaiseAllPropertiesChanged();
            }
        }

        private void ProgressEventHandler(ApplicationPayload payload)
        {
            ApplicationProgressEventPayload progress = payload.GetPayload<ApplicationProgressEventPayload>();


            IsBusy = progress.IsBusy;
          
            RaiseAllPropertiesChanged();
        }

        public string ProgressColor
        {
            get
            {
                return CalculateProgressColor();
            }
        }

     
        public bool IsProgressPendingVisible
        {
            get
            {
                return IsBusy;
            }
        }
        /// <summary>
        /// Always the inverse of the pending flag, so exactly one indicator is visible at a time.
        /// </summary>
        public bool IsProgressErrorVisible
        {
            get
            {
                return !IsProgressPendingVisible;
            }
        }

        /// <summary>
        /// Example: the exchange is ok and GetNotMapped is empty, giving LawnGreen; a failed
        /// exchange or any unmapped section gives Red.
        /// </summary>
        public string CalculateProgressColor()
        {
            if (storeService.IsExchangeOk())
            {
                if (!mappingService.GetNotMapped(storeService.CrossSectionMapping).Any())
                {
                    return "LawnGreen";
                }
            }
            return "Red";
        }

        /// <summary>
        /// Guards against double disposal, and unregisters the progress handler only when disposing
        /// explicitly.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (!disposedInternal)
            {
                if (isDisposing)
                {
                    eventHandlers?.DoUnregisterCallBack(progressEventHandlerToken);
                }




                disposedInternal = true;
                base.Dispose(isDisposing);

            }
        }
    }
}
