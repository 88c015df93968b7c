using DraneNia.BimExchange.Core.Implementation.ViewModels.ModelInformations;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Menu;
using DraneNia.BimExchange.Core.Models.Events;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using System;
using System.Threading.Tasks;
using DraneNia.BimExchange.Core.Contracts.Application;
using MvvmCross.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// BimPlus export files ViewModel (used by export files button as tooltip).
    /// </summary>
    public class BimPlusExportComposedViewModel : MvvmCrossViewModelBase, IMvvmCrossEmbeddedViewModel<BimPlusExportComposedViewModel>, IDisposable
    {
        /// <summary>
        /// The event service
        /// </summary>
        private readonly IBimExchangeApplicationEventHandlers eventService;

        /// <summary>
        /// The core model changed event token.
        /// </summary>
        private readonly ApplicationCallBackToken coreModelChangedEventToken;

        /// <summary>
        /// The BIM exchange export model view model
        /// </summary>
        public BimExchangeExportModelViewModel ExportModelViewModel { get; }

        /// <summary>
        /// The BIM exchange application bar view model
        /// </summary>
        public BimExchangeApplicationBarViewModel AppBarViewModel { get; }

        /// <summary>
        /// The BimPlus export setting ViewModel
        /// </summary>
        public BimPlusExportSettingViewModel ExportSettingViewModel { get; }

        /// <summary>
        /// The BIM exchange export model ViewModel
        /// </summary>
        public BimExchangeModelInfoViewModel ModelInfoViewModel { get; }

        /// <summary>
        /// The BimPlus export options ViewModel
        /// </summary>
        public BimExchangeExportOptionsViewModel ExportOptionsViewModel { get; }

        /// <summary>
        /// The BimPlus export application setting ViewModel
        /// </summary>
        public BimPlusExportAppSettingViewModel ExportAppSettingViewModel { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportComposedViewModel" /> class.
        /// </summary>
        /// <param name="eventService">The event service.</param>
        /// <param name="appBarViewModel">The export application bar sub viewmodel.</param>
        /// <param name="exportSettingViewModel">The bimplus export setting sub viewmodel.</param>
        /// <param name="modelInfo">The export model information sub viewmodel.</param>
        /// <param name="exportOptionsViewModel">The export options sub viewmodel.</param>
        /// <param name="exportAppSettingViewModel">The bimplus export app setting sub viewmodel.</param>
        /// <param name="exportModelViewModel">The export model sub viewmodel.</param>
        public BimPlusExportComposedViewModel(IBimExchangeApplicationEventHandlers eventService,
                                                IMvvmCrossEmbeddedViewModel<BimExchangeApplicationBarViewModel> appBarViewModel,
                                                IMvvmCrossEmbeddedViewModel<BimPlusExportSettingViewModel> exportSettingViewModel,
                                                IMvvmCrossEmbeddedViewModel<BimExchangeModelInfoViewModel> modelInfo,
                                                IMvvmCrossEmbeddedViewModel<BimExchangeExportOptionsViewModel> exportOptionsViewModel,
                                                IMvvmCrossEmbeddedViewModel<BimPlusExportAppSettingViewModel> exportAppSettingViewModel,
                                                IMvvmCrossEmbeddedViewModel<BimExchangeExportModelViewModel> exportModelViewModel)
        {
            // Guarded because the handler registration just below would fail on a null service.
            this.eventService = GarveNor.CodeContracts.Guard.IsNotNull(eventService, nameof(eventService));
            // Any core model change refreshes every binding on this host; the token is kept so the
            // handler can be removed on dispose and the service does not hold this instance alive.
            this.coreModelChangedEventToken = this.eventService.AddApplicationEventChangeHandler(payLoad =>
            {
                this.RaiseAllPropertiesChanged();
            }, typeof(CoreModelChangedEventPayLoad));

            // A failed cast leaves the panel null; DoForAll callers tolerate that, but bindings to
            // the property will show nothing.
            this.AppBarViewModel = appBarViewModel as BimExchangeApplicationBarViewModel;
            this.ExportSettingViewModel = exportSettingViewModel as BimPlusExportSettingViewModel;
            this.ModelInfoViewModel = modelInfo as BimExchangeModelInfoViewModel;
            this.ExportOptionsViewModel = exportOptionsViewModel as BimExchangeExportOptionsViewModel;
            this.ExportAppSettingViewModel = exportAppSettingViewModel as BimPlusExportAppSettingViewModel;
            this.ExportModelViewModel = exportModelViewModel as BimExchangeExportModelViewModel;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Runs sub view model teardown and event unregistration; calling it twice repeats
            // both, so keep those calls tolerant of repetition.
            Dispose(true);
        }

        /// <summary>
        /// Calls provided action for each sub viewmodel.
        /// </summary>
        /// <param name="worker">Action to apply on sub viewmodels.</param>
        public void DoForAll(Action<MvxViewModel> worker)
        {
            // The order here fixes the order in which all six sub view models are initialised,
            // shown and destroyed.
            worker(this.AppBarViewModel);
            worker(this.ExportSettingViewModel);
            worker(this.ModelInfoViewModel);
            worker(this.ExportOptionsViewModel);
            worker(this.ExportAppSettingViewModel);
            worker(this.ExportModelViewModel);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Destroys embedded panels first so they release their own handlers before this
                // host stops listening.
                DoForAll(viewModel => viewModel?.ViewDestroy());

                // Without this unregister the event service keeps calling
                // RaiseAllPropertiesChanged on a destroyed view model.
                this.eventService?.DoUnregisterCallBack(this.coreModelChangedEventToken);
            }
        }

        /// <summary>
        /// Called when the view is destroyed.
        /// </summary>
        /// <param name="viewFinishing">if set to <c>true</c> [view finishing].</param>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            // Dispose follows the base call so that sub view model teardown happens after this
            // view's own teardown.
            Dispose();
        }

        /// <summary>
        /// Initializes any data which needs to be initialized asynchronously (Called once by the MvxFramework)
        /// </summary>
        /// <returns>Task</returns>
        public override async System.Threading.Tasks.Task Initialize()
        {
            await base.Initialize();
            // The lambda is async void, so this method returns before sub view model
            // initialisation completes and their exceptions are not observed here.
            DoForAll(async viewModel => { if (viewModel != null) await viewModel.Initialize(); });
        }

        /// <summary>
        /// ViewModel method called when the view appears
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            DoForAll(viewModel => viewModel?.ViewAppearing());
        }
    }
}
