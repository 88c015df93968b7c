/*
 * Bundles the progress, CSS mapping and commands view models into one composed view model for the
 * import side. The constructor registers each injected instance under a string key, and each
 * property fetches it from the base class by that same key, so a key must be changed in both
 * places together.
 */
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.SafExchange.Core.Implementation.ViewModels.CssMapping;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Shared;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.Import
{
    public class SafImportComposedViewModel : MvvmCrossComposedViewModelBase
    {
        public SafImportComposedViewModel(IMvvmCrossEmbeddedViewModel<SafCssMappingViewModel> safCssMappingViewModel,
            IMvvmCrossEmbeddedViewModel<SafProgressViewModel> safProgressViewModel,
            IMvvmCrossEmbeddedViewModel<SafCommandsViewModel> safCommandsViewModel)
        {
            // Registration order differs from parameter order; entries are fetched by key, not by
            // position.
            this.AddMvxViewModel("SafProgressViewModel", safProgressViewModel as SafProgressViewModel);

            this.AddMvxViewModel("SafCssMappingViewModel", safCssMappingViewModel as SafCssMappingViewModel);

            this.AddMvxViewModel("SafCommandsViewModel", safCommandsViewModel as SafCommandsViewModel);
        }

        public SafCssMappingViewModel SafCssMappingViewModel => this.GetMvxViewModel<SafCssMappingViewModel>("SafCssMappingViewModel");

        public SafProgressViewModel SafProgressViewModel => this.GetMvxViewModel<SafProgressViewModel>("SafProgressViewModel");

        public SafCommandsViewModel SafCommandsViewModel => this.GetMvxViewModel<SafCommandsViewModel>("SafCommandsViewModel");
    }
}
