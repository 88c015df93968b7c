/*
 * Base for a screen that runs a single BIM+ exchange as soon as it opens and then reports the
 * outcome. Initialize starts ExchangeToBimPlusAsync as a notify task, with OnException as its
 * error handler; a derived class supplies the context check and the exchange itself. Each path,
 * whether the context is invalid, the exchange succeeds or it throws, ends in FinishOperation,
 * which marks the work finished and refreshes every binding. Only success sets IsOperationOk, and
 * the colour, info text and error-file command follow that flag.
 */
using System;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.ExportImport
{
    public abstract class BimPlusExportImportViewModel<TParameter> : MvvmCrossViewModelBaseParamNavigateBack<TParameter>
        where TParameter : IViewModelContextNavigationBack
    {
        /// <summary>
        /// Shown until the exchange sets another status.
        /// </summary>
        private string status = "Exchange BIM+ started .....";

        /// <summary>
        /// Cancels the running exchange.
        /// </summary>
        protected System.Threading.CancellationTokenSource CancelTokenSource { get; set; } = new System.Threading.CancellationTokenSource();
        /// <summary>
        /// Starts false, so the error presentation applies until a successful exchange sets it.
        /// </summary>
        private bool isOperationOk;
        private bool isOperationFinished;
        protected readonly IBimExchangeApplicationContextService appContextService;
        private string dialogHeader = "";

        protected BimPlusExportImportViewModel(IBimExchangeApplicationContextService appContextService)
        {
            this.appContextService = Guard.IsNotNull(appContextService, nameof(appContextService));
            // Back navigation stays blocked until an outcome has been reached.
            CanNavigateBackExecute = () => IsOperationFinished;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await this.RaiseAllPropertiesChanged();
            IsBusy = true;
            // Exceptions thrown by the exchange go to OnException instead of propagating out of
            // Initialize.
            MvxNotifyTask.Create(() => ExchangeToBimPlusAsync(), OnException);
            IsBusy = false;
        }

        public Action<string> ShowAlert
        {
            get;
            set;
        }

        public bool IsOperationFinished
        {
            get => isOperationFinished;
            set
            {
                isOperationFinished = value;
                RaisePropertyChanged(nameof(IsOperationFinished));
            }
        }

        /// <summary>
        /// Raises no change of its own; it refreshes through the raise-all in FinishOperation.
        /// </summary>
        public bool IsOperationNotFinished => !IsOperationFinished;

        public string Status
        {
            get => status;
            set
            {
                status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        public bool IsOperationOk
        {
            get => isOperationOk;
            set
            {
                isOperationOk = value;
                RaisePropertyChanged(nameof(IsOperationOk));
            }
        }

        /// <summary>
        /// The IsOperationOk setter raises only its own name, so this and the two properties below
        /// update via FinishOperation.
        /// </summary>
        public bool IsOperationError => !IsOperationOk;

        /// <summary>
        /// For example, false gives "Red" and true gives "LawnGreen".
        /// </summary>
        public string OperationColor
        {
            get
            {
                if (!IsOperationOk)
                {
                    return "Red";
                }

                return "LawnGreen";
            }
        }


        public string OperationInfo
        {
            get
            {
                if (!IsOperationOk)
                {
                    return "Error";
                }

                return "Info";
            }
        }

        public string DialogHeader
        {
            get => dialogHeader;
            set
            {
                dialogHeader = value;
                RaisePropertyChanged(nameof(DialogHeader));
            }
        }

        protected virtual void OnException(Exception exception)
        {
            // The status holds the full exception text after a line break; it is also logged, and
            // IsOperationOk stays false.
            Status = $"Exchange BIM+ Error:{Environment.NewLine} {exception}";
            appContextService.WriteErrorBimOperation(Status);
            FinishOperation();
        }

        protected abstract Task ExchangeAsync();
        protected abstract bool IsContextOk();

        protected async Task ExchangeToBimPlusAsync()
        {
            // An invalid context still calls FinishOperation, so back navigation and DoneCommand
            // become available and the screen shows the error state.
            if (!IsContextOk())
            {
                Status = "Context is INVALID";
                FinishOperation();
                return;
            }

            await ExchangeAsync();
            // Reached only if ExchangeAsync completes without throwing; a throw skips these lines
            // and ends in OnException.
            Status = "Exchange BIM+ OK";
            IsOperationOk = true;
            FinishOperation();
        }

        protected virtual void FinishOperation()
        {
            // The raise-all runs after the flag is set, so derived properties and command states
            // re-read the final values.
            IsOperationFinished = true;
            this.RaiseAllPropertiesChanged();
        }

        public IMvxCommand DoneCommand
        {
            get
            {
                // Enabled only when the view model is not busy and the operation has finished.
                return new MvxCommand(appContextService.HideApplication, () => !IsBusy && IsOperationFinished);
            }
        }

        public IMvxCommand ShowErrorFileCommand
        {
            get
            {
                // Enabled whenever IsOperationOk is false, which includes the invalid-context and
                // exception outcomes.
                return new MvxCommand(() => appContextService.ShowErrorBimExport(), () => IsOperationError);
            }
        }
    }
}
