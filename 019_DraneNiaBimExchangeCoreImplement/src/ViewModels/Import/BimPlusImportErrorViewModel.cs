/*
 * Acts as the error screen that the import settings step navigates to when the connected mode
 * lacks a selected team, project or division. It owns one selection-info child and initializes
 * that child after its own base initialization. Disposing destroys the child's view, and the
 * screen offers one command that hides the application.
 */
using System;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Import
{
    public class BimPlusImportErrorViewModel : MvvmCrossViewModelBase, IDisposable
    {
        private readonly IBimExchangeApplicationContextService appContextService;

        public BimPlusImportErrorViewModel(
            IBimExchangeApplicationContextService appContextService,
            IMvvmCrossEmbeddedViewModel<BimPlusSelectionInfoViewModel> selectionInfoViewModel)
        {
            // IsNotNull returns the checked value, and that value is the one stored.
            this.appContextService = appContextService.IsNotNull(nameof(appContextService));
            // The cast runs before the check, so an injected object that is not a
            // BimPlusSelectionInfoViewModel reaches IsNotNull as null.
            this.BimPlusSelectionInfo =
                (selectionInfoViewModel as BimPlusSelectionInfoViewModel).IsNotNull(nameof(selectionInfoViewModel));
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await this.BimPlusSelectionInfo.Initialize();
        }

        public BimPlusSelectionInfoViewModel
            BimPlusSelectionInfo { get; private set; }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// DoForAll has only one child to visit, but it keeps the same fan-out shape as the
        /// composed view models.
        /// </summary>
        public void DoForAll(Action<MvxViewModel> worker)
        {
            worker(BimPlusSelectionInfo);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoForAll(viewModel => viewModel?.ViewDestroy());
            }
        }


        /// <summary>
        /// Each read of the property creates a new command, and its CanExecute reads IsBusy every
        /// time it is queried.
        /// </summary>
        public IMvxCommand HideApplicationCommand =>
            new MvxCommand(() => { this.appContextService.HideApplication(); }, () => !IsBusy);
    }
}
