/*
 * Builds one import screen out of three embedded view models (application bar, import settings,
 * model info) that arrive by constructor injection and are kept as their concrete types.
 * Initialize awaits the base first and then each child in turn. ViewAppearing and Dispose hand the
 * same call to every child through DoForAll, so the children follow the lifecycle of this screen.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Implementation.ViewModels.ModelInformations;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Menu;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Import
{
    public class BimPlusImportComposedViewModel : MvvmCrossViewModelBase, IDisposable
    {
        public BimPlusImportComposedViewModel(
            IMvvmCrossEmbeddedViewModel<BimExchangeApplicationBarViewModel> appBarViewModel,
            IMvvmCrossEmbeddedViewModel<BimPlusImportSettingViewModel> importSettingViewModel,
            IMvvmCrossEmbeddedViewModel<BimExchangeModelInfoViewModel> modelInfo
        )
        {
            // The `as` casts give null for an injected object that is not the concrete type, and
            // Initialize calls each child without a null check.
            this.AppBarViewModel = appBarViewModel as BimExchangeApplicationBarViewModel;
            this.ImportSettingViewModel = importSettingViewModel as BimPlusImportSettingViewModel;
            this.ModelInfoViewModel = modelInfo as BimExchangeModelInfoViewModel;
        }

        /// <summary>
        /// The children are awaited one after another in a fixed order, so one child's
        /// initialization never overlaps another's.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await this.AppBarViewModel.Initialize();
            await this.ImportSettingViewModel.Initialize();
            await this.ModelInfoViewModel.Initialize();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // The null-conditional call skips a child whose cast gave null.
            DoForAll(viewModel => viewModel?.ViewAppearing());
        }

        public BimExchangeApplicationBarViewModel AppBarViewModel { get; }

        public BimPlusImportSettingViewModel ImportSettingViewModel { get; }
        public BimExchangeModelInfoViewModel ModelInfoViewModel { get; }


        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposing calls ViewDestroy on each child; the application bar and model info children
        /// unregister their event handlers there.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoForAll(viewModel => viewModel?.ViewDestroy());
            }
        }

        /// <summary>
        /// The order is always application bar, then import settings, then model info.
        /// </summary>
        private void DoForAll(
            Action<MvxViewModel> worker)
        {
            worker(this.AppBarViewModel);
            worker(this.ImportSettingViewModel);
            worker(this.ModelInfoViewModel);
        }
    }
}
