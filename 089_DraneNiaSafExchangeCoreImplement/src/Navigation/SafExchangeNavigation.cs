/*
 * Wraps the MvvmCross navigation service behind ISafExchangeNavigation, so SAF code can navigate
 * by view model type, with or without a parameter. Both methods forward straight to the injected
 * service and return its Task<bool> unchanged; the constructor rejects a missing service through
 * IsNotNull.
 */
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DraneNia.Kernel.MvvmCross.Contracts.Navigation;

namespace DraneNia.SafExchange.Core.Implementation.Navigation
{
    internal sealed class SafExchangeNavigation : ISafExchangeNavigation, IMvxNavigationServiceWrapper
    {
        private readonly IMvxNavigationService navigationService;

        public SafExchangeNavigation(IMvxNavigationService navigationService)
        {
            this.navigationService = navigationService.IsNotNull(nameof(navigationService));
        }

        public Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel => navigationService.Navigate<TViewModel>();

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter> => navigationService.Navigate<TViewModel, TParameter>(param);
    }
}
