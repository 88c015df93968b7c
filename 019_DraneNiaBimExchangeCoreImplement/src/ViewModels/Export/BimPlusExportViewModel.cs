/*
 * Runs the upload of the core model result to BIM+ and reports its progress and outcome to the
 * view. The constructor resolves the service proxies and subscribes to progress and log events,
 * and ViewDestroy disposes both subscriptions and the embedded selection-info view model.
 * ExchangeAsync chooses between a duplicated-name-checking export, which can pause for user
 * confirmation and retry, and a plain export. It then turns the result status into an error
 * navigation or a success header. Progress payloads go to a view-supplied action, and PrepareData
 * turns a payload into two bar values summing to 100.
 */
namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    using System;
    using GarveNor.Events;
    using ModelExchanger.BimPlus.Client.Contracts;
    using ModelExchanger.BimPlus.Client.Models;
    using ModelExchanger.BimPlus.Conversion.Contracts;
    using MvvmCross.ViewModels;
    using GarveNor.CodeContracts;
    using System.Resources;
    using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
    using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
    using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
    using DraneNia.BimExchange.Core.Implementation.ViewModels.ExportImport;
    using System.Threading.Tasks;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
    using DraneNia.BimExchange.Core.Contracts.Application;
    using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
    using DraneNia.BimExchange.Core.Implementation.Authentication;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
    using DraneNia.BimExchange.Core.Implementation.CoreModel;
    using DraneNia.BimExchange.Core.Models.ShellNavigation;
    using DraneNia.BimExchange.Core.Models.ViewModel;
    using System.Runtime.CompilerServices;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
    using System.Collections.Generic;
    using System.Net.NetworkInformation;

    /// <summary>
    /// Bim plus export view model.
    /// </summary>
    public class BimPlusExportViewModel : BimPlusExportImportViewModel<BimPlusExportViewModelContext>, IDisposable
    {
        /// <summary>
        /// Bim plus connection settings.
        /// </summary>
        private DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus.BimPlusConnectionSetting Settings => this.appContextService.Setting.BimPlusSettings;

        /// <summary>
        /// Progress events.
        /// </summary>
        private readonly IEventSubscription progressSubscription;

        /// <summary>
        /// Log events.
        /// </summary>
        private readonly IEventSubscription logSubscription;

        /// <summary>
        /// Event service.
        /// </summary>
        private readonly IEventService eventService;

        /// <summary>
        /// Model changer.
        /// </summary>
        private readonly IAnalysisModelChanger modelChanger;

        /// <summary>
        /// Core to bim plus converter service.
        /// </summary>
        private readonly ICoreToBimPlusService bimPlusToCore;

        /// <summary>
        /// Instance of <see cref="IBimExchangeAuthenticationService"/>.
        /// </summary>
        private readonly IBimExchangeAuthenticationService authenticationService;

        /// <summary>
        /// Instance of <see cref="ICoreModelService"/>.
        /// </summary>
        private readonly ICoreModelService coreModelService;

        /// <summary>
        /// Finish percentage.
        /// </summary>
        private string finishPercentage = "0.0%";

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportViewModel"/> class.
        /// </summary>
        public BimPlusExportViewModel(IMvvmCrossEmbeddedViewModel<BimPlusSelectionInfoViewModel> selectionInfoViewModel, IIocAdapter<IProxyServiceBimPlus<IEventService>> eventService, IIocAdapter<ICoreToBimPlusService> bimPlusToCore, IBimExchangeApplicationContextService appContextService, IBimExchangeAuthenticationService authenticationService, ICoreModelService coreModelService, IIocAdapter<IAnalysisModelChanger> modelChanger)
             : base(appContextService)
        {
            // --- properties ---
            this.modelChanger = Guard.IsNotNull(modelChanger?.GetServiceProxy(), nameof(modelChanger));
            // The embedded view model interface is cast to its concrete type. An instance of
            // another type becomes null under the cast and is then rejected by the null guard.
            this.BimPlusSelectionInfo = Guard.IsNotNull(selectionInfoViewModel as BimPlusSelectionInfoViewModel, nameof(selectionInfoViewModel));
            this.authenticationService = Guard.IsNotNull(authenticationService, nameof(authenticationService));
            this.coreModelService = Guard.IsNotNull(coreModelService, nameof(coreModelService));
            // The adapter yields the BIM+ proxy service, whose own GetServiceProxy returns the
            // event service. It must be assigned before the subscriptions at the end of the
            // constructor use it.
            this.eventService = eventService.GetServiceProxy().GetServiceProxy();
            this.bimPlusToCore = bimPlusToCore.GetServiceProxy();
            // The header changes later only on success in ExchangeAsync or on an exception in
            // OnException.
            this.DialogHeader = "Upload started !";
            // Subscriptions are kept in fields so Dispose can end them; until then every
            // ProgressEvent and LogEvent from the service reaches this instance.
            this.progressSubscription = this.eventService.Subscribe<ProgressEvent>(this.ReportProgress);
            this.logSubscription = this.eventService.Subscribe<LogEvent>(this.LogEventInternal);
        }

        /// <summary>
        /// Dispose implementation.
        /// </summary>
        /// <param name="disposing">Flag for disposing.</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.progressSubscription?.Dispose();
                this.logSubscription?.Dispose();
            }
        }

        /// <inheritdoc/>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Subscriptions are disposed before the selection-info view model is destroyed, so no
            // further progress updates reach this instance during teardown.
            Dispose();
            this.BimPlusSelectionInfo?.ViewDestroy(viewFinishing);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Bim plus selection information.
        /// </summary>
        public BimPlusSelectionInfoViewModel BimPlusSelectionInfo { get; private set; }

        /// <summary>
        /// Exchange implementation.
        /// </summary>
        /// <returns>Awaitable task.</returns>
        protected override async Task ExchangeAsync()  
        {
            // Every path that reaches the status checks below assigns exchangeResult, so this
            // default is never inspected.
            var exchangeResult = default(ExchangeResult);

            // While an export call is pending, GetCalculatedPercentage reports the payload value
            // instead of 100.
            IsOperationFinished = false;

            if (bimPlusToCore.ConfigurationProperties.IsCheckingDuplicatedNames)
            {
                // The first pass runs the duplicated-names check; its final argument, true,
                // differs from the retry, which passes false. Only the retry uses
                // CancelTokenSource.
                exchangeResult = await bimPlusToCore.ExportToBimPlusCheckDuplicatedNames(coreModelService.Result, parameter.BimPlusApiConnectionInfo, appContextService.Setting?.BimPlusExportSettings, this.appContextService.StartDirectory, default, true);

                // InvalidChange on the checking pass means duplicated names were found. The
                // operation is marked finished before the dialog opens, and the result's message
                // is shown there.
                if (exchangeResult.Status == AdmChangeStatus.InvalidChange)
                {
                    IsOperationFinished = true;
                    bool result = await this.authenticationService.Navigation.Navigate<BimPlusDuplicatedNameViewModel, BimPlusDuplicatedNameModelContext>(new BimPlusDuplicatedNameModelContext("Data contains duplicated structural names.", exchangeResult.Message));

                    // Declining in the dialog returns at once, with IsOperationFinished already
                    // true and the header unchanged.
                    if (!result)
                    {
                        return;
                    }
                        
                    this.CancelTokenSource = new System.Threading.CancellationTokenSource();
                    exchangeResult = await bimPlusToCore.ExportToBimPlusCheckDuplicatedNames(coreModelService.Result, parameter.BimPlusApiConnectionInfo, appContextService.Setting?.BimPlusExportSettings, this.appContextService.StartDirectory, this.CancelTokenSource.Token, false);
                }
            }
            else
            {
                // The plain export also gets a fresh token source, replacing any earlier one
                // before the call starts.
                this.CancelTokenSource = new System.Threading.CancellationTokenSource();
                exchangeResult = await bimPlusToCore.ExportToBimPlus(coreModelService.Result, parameter.BimPlusApiConnectionInfo, appContextService.Setting?.BimPlusExportSettings, this.appContextService.StartDirectory, this.CancelTokenSource.Token);
            }
            IsOperationFinished = true;

            // Here InvalidChange can only come from the retry or the plain export and, like Error,
            // opens the error view. Ok sets the success header and refreshes bindings, and any
            // other status changes nothing.
            if (exchangeResult.Status == AdmChangeStatus.InvalidChange || exchangeResult.Status == AdmChangeStatus.Error)
            {
                this.authenticationService.Navigation.Navigate<BimPlusExportErrorViewModel>();
            }
            else if (exchangeResult.Status == AdmChangeStatus.Ok)
            {
                this.DialogHeader = "Upload finished successfully !";
                await this.RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Checks whether context is valid
        /// </summary>
        /// <returns><c>True</c> if context is valid; otherwise <c>false</c>.</returns>
        protected override bool IsContextOk()
        {
            // The context is rejected when the export model is reported as not acceptable or when
            // the navigation parameter carries no connection info.
            if (!coreModelService.IsActualExportModelOk() || this.parameter.BimPlusApiConnectionInfo == null)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        protected override void OnException(Exception exception)
        {
            // After the base handling, the header switches to the error text and the error view is
            // opened, matching the error branch of ExchangeAsync.
            base.OnException(exception);
            this.DialogHeader = "Upload finished with error !";
            RaiseAllPropertiesChanged();
            this.authenticationService.Navigation.Navigate<BimPlusExportErrorViewModel>();
        }

        /// <summary>
        /// Report progress.
        /// </summary>
        /// <param name="payload">Payload</param>
        private void ReportProgress(ProgressEvent payload)
        {
            // The view-supplied action, if set, receives the raw payload. Bindings are then
            // refreshed so values such as FinishPercentage are read again.
            DataChangedWpfAction?.Invoke(payload);
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Log event received.
        /// </summary>
        /// <param name="payload"></param>
        private void LogEventInternal(LogEvent payload)
        {
            if (payload.Severity == LogEvent.Level.Error)
            {
                string errorMessage = payload.Message;
            }
        }

        /// <summary>
        /// Set by the view; ReportProgress invokes it on each progress event, and it stays null
        /// until assigned.
        /// </summary>
        public Action<ProgressEvent> DataChangedWpfAction { get; set; }

        /// <summary>
        /// Prepares data.
        /// </summary>
        /// <param name="payload"><see cref="ProgressEvent"/> instance.</param>
        public IList<BimExchangeResultExportBarSerie> PrepareData(ProgressEvent payload)
        {
            // Two series are produced, "Calculated" and "NotCalculated", whose values add up to
            // 100. With a payload at 42.7 percent they are 42 and 58, and FinishPercentage becomes
            // "42%".
            IList<BimExchangeResultExportBarSerie> series = new List<BimExchangeResultExportBarSerie>();

            double calculatedPercentage = GetCalculatedPercentage(payload);

            series.Add(new BimExchangeResultExportBarSerie() { Name = "Calculated", Value = calculatedPercentage });
            series.Add(new BimExchangeResultExportBarSerie() { Name = "NotCalculated", Value = 100 - calculatedPercentage });

            FinishPercentage = $"{calculatedPercentage}%";
            RaiseAllPropertiesChanged();

            return series;
        }

        /// <summary>
        /// Gets calculated percentage.
        /// </summary>
        /// <param name="payload"><see cref="ProgressEvent"/> instance.</param>
        private double GetCalculatedPercentage(ProgressEvent payload)
        {
            // Once the operation is marked finished the value is 100 whatever the payload, so a
            // late or null payload still shows completion.
            if (IsOperationFinished)
            {
                return 100.0;
            }

            // A null payload gives 0. Otherwise the long cast drops any fractional part, so 99.9
            // gives 99.
            return payload == null ? 0 : (long)payload.Percentage;
        }

        /// <summary>
        /// Returns a selector that reads Value from a bar series, matching the values PrepareData
        /// fills in.
        /// </summary>
        public Func<BimExchangeResultExportBarSerie, double> GetValueSelector()
        {
            return point => point.Value;
        }

        /// <summary>
        /// Finish percentage.
        /// </summary>
        public string FinishPercentage
        {
            get
            {
                return this.finishPercentage;
            }
            set
            {
                // Every assignment refreshes all bindings, in addition to the refresh PrepareData
                // performs right after setting it.
                this.finishPercentage = value;
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Upload method.
        /// </summary>
        public string UploadMethod
        {
            get
            {
                // The label depends only on the IsAsyncFileUpload flag: false gives "DEFAULT
                // upload" and true gives "FILE upload".
                if (!appContextService.Setting.BimPlusSettings.IsAsyncFileUpload)
                {
                    return "DEFAULT upload";
                }

                return "FILE upload";
            }
        }

        /// <summary>
        /// Used for binding only to ensure progress bar visibility.
        /// </summary>
        public bool IsAlwaysChecked { get => true; set { } }

       
    }
}
