/*
 * Drives the command bar of the SAF exchange view and exposes Ok, Cancel, Info and open-file
 * commands to bind. The constructor subscribes to application progress payloads, and each event
 * refreshes the busy state and the user message. Dispose unregisters that subscription with the
 * token saved at construction, so each instance must be disposed to stop receiving events. Ok is
 * enabled only when the store reports a successful exchange and no cross-section is left unmapped,
 * and the same check produces the user message. Ok and Cancel both raise a close view-state event
 * and differ only in IsCancelClick, while Info raises a user alert built from the import result.
 */
using GarveNor.CodeContracts;
using MvvmCross.Commands;

using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.SafExchange.Core.Implementation.Application;
using DraneNia.SafExchange.Core.Implementation.Events;

using System;
using System.Linq;
using System.Threading.Tasks;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.Shared
{
    public class SafCommandsViewModel : MvvmCrossViewModelBaseDispose, IMvvmCrossEmbeddedViewModel<SafCommandsViewModel>
    {
        private readonly ISafExchangeApplicationLoader applicationLoader;
        private readonly IApplicationStoreService storeService;
        private readonly IApplicationEventHandlers eventHandlers;
        /// <summary>
        /// Returned by the subscription in the constructor and needed again in Dispose to
        /// unregister the progress handler.
        /// </summary>
        private readonly ApplicationCallBackToken progressEventHandlerToken;
        private readonly ICrossSectionMappingService mappingService;
        private readonly IAnalysisModelErrorWarningInspector inspector;
        private bool disposedInternal = false;

        public string UserMessage { get; private set; } = "";



        public SafCommandsViewModel(
                                      IApplicationStoreService storeService,
                                      IApplicationEventHandlers eventHandlers,
                                      ISafExchangeApplicationLoader applicationLoader,
                                      IIocAdapter<ICrossSectionMappingService> mappingService,
                                      IIocAdapter<IAnalysisModelErrorWarningInspector> inspector
                                   ) : base()
        {
            this.inspector = inspector.AsNotNull().GetServiceProxy();
            this.applicationLoader = applicationLoader.AsNotNull();
            this.mappingService = mappingService.AsNotNull().GetServiceProxy();
            this.eventHandlers = eventHandlers.AsNotNull();
            this.storeService = storeService.AsNotNull();
            // Subscribed last, after every service field is assigned, because the handler reads
            // storeService and mappingService.
            progressEventHandlerToken = this.eventHandlers.AddApplicationEventChangeHandler(ProgressEventHandler, typeof(ApplicationProgressEventPayload));



        }

        /// <summary>
        /// Only the setter is overridden; raising all properties makes IsCancelEnabled and
        /// IsOkEnabled, which derive from IsBusy, refresh in the view.
        /// </summary>
        public override bool IsBusy
        {
            set
            {
                base.IsBusy = value;
                this.RaiseAllPropertiesChanged();
            }
        }

        private void ProgressEventHandler(ApplicationPayload payload)
        {
            ApplicationProgressEventPayload progress = payload.GetPayload<ApplicationProgressEventPayload>();


            IsBusy = progress.IsBusy;
            // UserMessage is recomputed only here, so it reflects the store as of the last
            // progress event.
            UserMessage = CalculateUserMessage();
            // Raised again after UserMessage changes, because the IsBusy setter already raised its
            // notifications before the message was updated.
            RaiseAllPropertiesChanged();
        }

        public bool IsCancelEnabled
        {
            get
            {
                return !IsBusy;
            }

        }
        public bool IsOkEnabled
        {
            get
            {
                return !IsBusy && CalculateOkVisible();
            }

        }


        /// <summary>
        /// Example: the exchange is ok but GetNotMapped returns one unmapped section, so the result
        /// is false; both conditions must hold for true.
        /// </summary>
        private bool CalculateOkVisible()
        {
            if (storeService.IsExchangeOk())
            {
                if (!mappingService.GetNotMapped(storeService.CrossSectionMapping).Any())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same condition as CalculateOkVisible, giving an empty message exactly when Ok
        /// could be enabled.
        /// </summary>
        private string CalculateUserMessage()
        {
            if (storeService.IsExchangeOk())
            {
                if (!mappingService.GetNotMapped(storeService.CrossSectionMapping).Any())
                {
                    return "";
                }
            }
            return "All elements has to be mapped !";
        }

        public bool CanShowOpenSafFile
        {
            get
            {
                // Hidden whenever the user setting reports IsAdmModel.
                return !storeService.Context.UserSetting.IsAdmModel;
            }
        }


        public IMvxAsyncCommand OpenNewSafCommandAsync
        {
            get
            {
                // A new command is built on every read, and its can-execute predicate is always
                // true.
                return CreateCommandWithIsBusyReThrowAsync(OpenNewSafCommand_ExecuteAsync, () => { return true; });
            }
        }

        private async Task OpenNewSafCommand_ExecuteAsync()
        {

            await applicationLoader.OpenNewSafFileAsync();


        }

        /// <summary>
        /// disposedInternal makes repeated calls no-ops; the handler is unregistered only on an
        /// explicit dispose, not from a finalizer path.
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

        public IMvxCommand OkCommand
        {
            get
            {
                // Can-execute is always true, so whether Ok is usable depends on the view binding
                // IsOkEnabled.
                return new MvxCommand(OkCommand_Execute, () => { return true; });
            }
        }

        private void OkCommand_Execute()
        {

            // IsCancelClick false tells the close handler the user confirmed the view.
            eventHandlers.CallApplicationEvent(new SafApplicationViewStatePayload() { ApplicationViewState = ApplicationViewState.Close, IsCancelClick = false});

        }

        public IMvxCommand CancelCommand
        {
            get
            {

                return new MvxCommand(CancelCommand_Execute, () => { return true; });
            }
        }

        private void CancelCommand_Execute()
        {

            // Same close event as Ok, with IsCancelClick set to true.
            eventHandlers.CallApplicationEvent(new SafApplicationViewStatePayload() { ApplicationViewState = ApplicationViewState.Close, IsCancelClick = true });



        }

        public IMvxCommand InfoCommand
        {
            get
            {

                return new MvxCommand(InfoCommand_Execute, () => { return true; });
            }
        }
        private void InfoCommand_Execute()
        {

            // The alert content is whatever the inspector reads from the stored exchange import
            // result.
            eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload() { Header = "Model import information", Content = inspector.ReadAll(storeService.Exchange.ImportResult, int.MaxValue)});

        }
    }
}
