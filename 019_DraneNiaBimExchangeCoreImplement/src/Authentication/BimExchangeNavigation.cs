/*
 * Wraps the MvvmCross navigation service so that each navigation is checked against an
 * authentication callback. When the callback returns false, the requested view model is replaced
 * by the authentication view model, and any parameter is dropped. The callback starts out
 * returning false, so every request goes to authentication until
 * SetIsAuthenticatedCrossTokenCallBack is called. A log-out context passed to the parameter
 * overload is the one case that skips the check.
 */
using System;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.MvvmCross.Contracts.Navigation;

using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Authentication;
using DraneNia.BimExchange.Core.Models.ViewModel.Authentication;

namespace DraneNia.BimExchange.Core.Implementation.Authentication
{
    internal sealed class BimExchangeNavigation : IBimExchangeNavigation, IMvxNavigationServiceWrapper
    {
        #region Constructors
        public BimExchangeNavigation(IMvxNavigationService navigationService)
        {
            this.navigationService = navigationService.IsNotNull("navigationService");
        }
        #endregion

        #region IBimExchangeNavigation
        public void SetIsAuthenticatedCrossTokenCallBack(Func<bool> callback)
        {
            isAuthenticatedCrossTokenCallBack = callback.IsNotNull("callback");
        }
        #endregion

        #region IMvxNavigationService 
        public Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            var nav = isAuthenticatedCrossTokenCallBack.Invoke();
            if (!nav)
                return navigationService.Navigate<BimExchangeAuthenticationViewModel>();

            return navigationService.Navigate<TViewModel>();
        }
        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            // After a log-out the callback reports false, so without this bypass the log-out
            // context would be lost through the plain redirect.
            if (param is BimExchangeAuthenticationViewModelContext context && context.IsLogOut)
                return NavigateWithParam<TViewModel, TParameter>(param);
            var nav = isAuthenticatedCrossTokenCallBack.Invoke();
            if (!nav)
                return navigationService.Navigate<BimExchangeAuthenticationViewModel>();

            return NavigateWithParam<TViewModel, TParameter>(param);
        }
        private Task<bool> NavigateWithParam<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            return navigationService.Navigate<TViewModel, TParameter>(param);
        }
        #endregion
        #region Fields
        private readonly IMvxNavigationService navigationService;
        /// <summary>
        /// Defaults to false, so nothing but authentication opens before a callback is set.
        /// </summary>
        private Func<bool> isAuthenticatedCrossTokenCallBack = () => false;
        #endregion
    }
}
