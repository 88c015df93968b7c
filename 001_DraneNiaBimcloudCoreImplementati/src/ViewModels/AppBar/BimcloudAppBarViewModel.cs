/*
 * App bar for the running Bimcloud view. It shows the logged-in user name and logs out by clearing
 * the session and the password, then returning to the authentication view.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Implementation.Navigation;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Authentication;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.AppBar
{
    public sealed class BimcloudAppBarViewModel : MvvmCrossViewModelSubscriptions,
        IMvvmCrossEmbeddedViewModel<BimcloudAppBarViewModel>
    {
        private readonly IBimcloudApplicationStoreModifier modifier;
        private readonly IBimcloudNavigation navigation;
        private readonly IBimcloudApplicationQuery query;

        public BimcloudAppBarViewModel(IApplicationEventHandlers eventHandlers,
            IBimcloudApplicationStoreModifier modifier,
            IBimcloudNavigation navigation,
            IBimcloudApplicationQuery query) : base(eventHandlers)
        {
            this.modifier = modifier;
            this.navigation = navigation;
            this.query = query;
        }

        /// <summary>
        /// Read from the user of the current session, so it reflects whichever WebContext the store
        /// holds at that moment.
        /// </summary>
        public string UserName => query.WebContext.User.Name;

        public IMvxCommand LogOutCommand =>
            CreateCommandWithIsBusyReThrowAsync(LogOutCommand_ExecuteAsync,
                () => !IsBusy);

        /// <summary>
        /// The password is cleared before navigating because
        /// BimcloudAuthenticationViewModel.Initialize tries to log in on its own whenever a
        /// non-blank password is stored.
        /// </summary>
        private async Task LogOutCommand_ExecuteAsync()
        {
            modifier.ClearSession();

            modifier.ClearPassword();

            await navigation.Navigate<BimcloudAuthenticationViewModel>();
        }
    }
}
