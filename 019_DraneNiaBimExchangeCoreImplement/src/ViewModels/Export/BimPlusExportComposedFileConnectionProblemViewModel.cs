using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Implementation.ViewModels.ModelInformations;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Import;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Menu;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using System;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// BimPlus export files connexion error ViewModel (used by export files button as tooltip).
    /// </summary>
    public class BimPlusExportComposedFileConnectionProblemViewModel : MvvmCrossViewModelBase, IDisposable
    {
        /// <summary>
        /// The BIM exchange application bar view model
        /// </summary>
        public BimExchangeApplicationBarViewModel AppBarViewModel { get; private set; }

        /// <summary>
        /// The BimPlus selection Information
        /// </summary>
        public BimPlusImportErrorEmbeddedViewModel BimPlusSelectionInfo { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BimPlusExportComposedFileConnectionProblemViewModel"/> class
        /// </summary>
        /// <param name="appBarViewModel">The export application bar sub viewmodel.</param>
        /// <param name="selectionInfoViewModel">The bimplus import error view model sub viewmodel.</param>
        public BimPlusExportComposedFileConnectionProblemViewModel(IMvvmCrossEmbeddedViewModel<BimExchangeApplicationBarViewModel> appBarViewModel,
                                                                    IMvvmCrossEmbeddedViewModel<BimPlusImportErrorEmbeddedViewModel> selectionInfoViewModel)
        {
            // The "as" cast yields null when the injected object is not this concrete type, so
            // every use below guards against a null sub view model.
            this.AppBarViewModel = appBarViewModel as BimExchangeApplicationBarViewModel;
            this.BimPlusSelectionInfo = selectionInfoViewModel as BimPlusImportErrorEmbeddedViewModel;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Delegates to the private overload so sub view models are destroyed only through this
            // one path.
            Dispose(true);
        }

        /// <summary>
        /// Calls provided action for each sub viewmodel.
        /// </summary>
        /// <param name="worker">Action to apply on sub viewmodels.</param>
        public void DoForAll(Action<MvxViewModel> worker)
        {
            // The order here fixes the order in which sub view models are initialised, shown and
            // destroyed.
            worker(this.AppBarViewModel);
            worker(this.BimPlusSelectionInfo);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional skips a sub view model whose cast failed in the
                // constructor.
                DoForAll(viewModel => viewModel?.ViewDestroy());
            }
        }

        /// <summary>
        /// Called when the view is destroyed.
        /// </summary>
        /// <param name="viewFinishing">if set to <c>true</c> [view finishing].</param>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            // Disposing after the base call destroys the sub view models together with this one,
            // so their own destroy logic runs once per view teardown.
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
            // Forwards the appearing notification so embedded panels refresh with the host view.
            DoForAll(viewModel => viewModel?.ViewAppearing());
        }
    }
}
