/*
 * Passes Bimcloud navigation requests straight through to the MvvmCross navigation service taken
 * from the constructor. It adds no logic of its own, and each returned task is the service's own
 * result.
 */
using System.Threading.Tasks;

using GarveNor.CodeContracts;

using MvvmCross.Navigation;
using MvvmCross.ViewModels;

using DraneNia.Kernel.MvvmCross.Contracts.Navigation;

namespace DraneNia.Bimcloud.Core.Implementation.Navigation
{
    internal sealed class BimcloudNavigation : IBimcloudNavigation
    {
        private readonly IMvxNavigationService navigationService;


        public BimcloudNavigation(IMvxNavigationService navigationService)
        {
            this.navigationService = Guard.IsNotNull(navigationService, nameof(navigationService));
        }

        public Task<bool> Navigate<TViewModel> () where TViewModel : IMvxViewModel
        {
            return navigationService.Navigate<TViewModel>();
        }

        /// <summary>
        /// TViewModel must accept TParameter, which MvvmCross hands to the view model's Prepare
        /// method before it is shown.
        /// </summary>
        public Task<bool> Navigate<TViewModel, TParameter> (TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            return navigationService.Navigate<TViewModel, TParameter>(param);
        }
    }
}
