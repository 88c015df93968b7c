/*
 * Bundles a progress view model and a file export view model into one composed view model. The
 * constructor registers each injected instance under a string key, and each property reads it back
 * by that same key.
 */
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Shared;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.Export
{
    public class SafExportComposedViewModel : MvvmCrossComposedViewModelBase
    {
        public SafExportComposedViewModel(
            IMvvmCrossEmbeddedViewModel<SafProgressViewModel> safProgressViewModel,
            IMvvmCrossEmbeddedViewModel<SafFileExportViewModel> safFileExportViewModel)
        {
            // The as cast yields null when the injected instance is not this concrete class, and
            // null is then what gets registered.
            this.AddMvxViewModel("SafProgressViewModel", safProgressViewModel as SafProgressViewModel);

            this.AddMvxViewModel("SafFileExportViewModel", safFileExportViewModel as SafFileExportViewModel);
        }

        public SafProgressViewModel SafProgressViewModel => this.GetMvxViewModel<SafProgressViewModel>("SafProgressViewModel");

        public SafFileExportViewModel SafFileExportViewModel => this.GetMvxViewModel<SafFileExportViewModel>("SafFileExportViewModel");
    }
}
