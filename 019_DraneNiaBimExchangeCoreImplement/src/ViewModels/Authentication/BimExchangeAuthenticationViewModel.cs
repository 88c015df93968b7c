using System.Collections.Generic;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.BimExchange.Core.Models.ViewModel.Authentication;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Authentication
{
    /// <summary>
    /// The BimExchange authentication view model.
    /// </summary>
    public class BimExchangeAuthenticationViewModel : MvvmCrossViewModelBaseNullParam<BimExchangeAuthenticationViewModelContext>
    {
        private readonly IBimExchangeAuthenticationService authenticationService;
        private readonly IBimExchangeApplicationContextService applicationContextService;
        private string busyContentMsg = string.Empty;
        private bool canApiUrlBeChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="BimExchangeAuthenticationViewModel"/> class.
        /// </summary>
        /// <param name="applicationContextService">The application context service.</param>
        /// <param name="authenticationService">The authentication service.</param>
        public BimExchangeAuthenticationViewModel(
            IBimExchangeApplicationContextService applicationContextService,
            IBimExchangeAuthenticationService authenticationService)
        {
            this.authenticationService = Guard.IsNotNull(authenticationService, nameof(authenticationService));
            this.applicationContextService = Guard.IsNotNull(applicationContextService, nameof(applicationContextService));
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns>Task.</returns>
        public override async Task Initialize()
        {
            await base.Initialize();

            IsBusy = true;
            BusyContentMsg = "Trying to connect from setting ...";

            // An explicit log-out request from the caller skips the token check entirely, so no
            // saved token can sign the user back in.
            if (parameter?.IsLogOut == true)
            {
                await InitializeForLogOutAsync();
            }
            else
            {
                // A stored log-out or re-login flag drops any live session before the saved token
                // is read, so the old session cannot carry over.
                if (Settings.IsLogOut || Settings.IsReLogin)
                {
                    if (authenticationService.IsAuthenticated)
                    {
                        await authenticationService.LogOutNoNavigationAsync().ConfigureAwait(false);
                    }
                }

                // Only a valid saved token leads to an automatic sign-in; otherwise the saved
                // token data is reset and written back.
                var apiTokenResult = await authenticationService.GetAccessTokenInformationAsync().ConfigureAwait(false);

                if (apiTokenResult.IsValid)
                {
                    // Errors from the automatic sign-in are rethrown after the busy state is
                    // handled, so a failed restore is not silently swallowed.
                    await HandleActionWithIsBusyReThrowAsync(AuthenticateAsync).ConfigureAwait(false);
                }
                else
                {
                    Settings.ResetTokenHelp();
                    WriteJson();
                }
            }

            // Busy is cleared on every path that returns normally, but not when the sign-in above
            // throws.
            IsBusy = false;
            BusyContentMsg = "Done";
        }

        private async Task InitializeForLogOutAsync()
        {
            // Settings are changed first and then persisted, so the log-out flag and the cleared
            // token survive a restart.
            SetSettingLogOut();
            WriteJson();
            await RaiseAllPropertiesChanged();
        }

        private void SetSettingLogOut()
        {
            // The token and password are cleared but the login name is kept, so the field stays
            // filled for the next sign-in.
            Settings.BimPlusAccessToken = string.Empty;
            Settings.BimPlusPassword = string.Empty;
            Settings.IsLogOut = true;
            // Log-out and re-login are exclusive; clearing re-login keeps the next start from
            // signing out twice.
            Settings.IsReLogin = false;
        }

        private BimPlusConnectionSetting Settings => applicationContextService.Setting.BimPlusSettings;

        /// <summary>
        /// Gets or sets the busy content MSG.
        /// </summary>
        /// <value>The busy content MSG.</value>
        public string BusyContentMsg
        {
            get => busyContentMsg;
            set
            {
                busyContentMsg = value;
                // Raises change for every property, not just this one, because the busy text is
                // shown alongside the other fields.
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get => Settings.BimPlusUserLogin;
            set
            {
                // The display name and the login are set together; AuthenticateAsync copies the
                // login over the name again before signing in.
                Settings.BimPlusUserName = value;
                Settings.BimPlusUserLogin = value;
                // Each keystroke persists the settings file, so an unfinished entry is written
                // too.
                WriteJson();
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get => Settings.BimPlusPassword;
            set
            {
                Settings.BimPlusPassword = value;
                WriteJson();
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether can API URL be changed.
        /// </summary>
        /// <value><c>true</c> if can API URL be changed; otherwise, <c>false</c>.</value>
        public bool CanApiUrlBeChanged
        {
            get => canApiUrlBeChanged;
            set
            {
                canApiUrlBeChanged = value;
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Gets the available API urls.
        /// </summary>
        /// <value>The available API urls.</value>
        public IList<string> AvailableApiUrls => authenticationService.AvailableApiUrls;

        /// <summary>
        /// Gets or sets the selected API URL.
        /// </summary>
        /// <value>The selected API URL.</value>
        public string SelectedApiUrl
        {
            get => Settings.Shared.BimPlusUrl;
            set
            {
                // The address lives in the shared part of the settings, so changing it here
                // affects other users of that shared setting.
                Settings.Shared.BimPlusUrl = value;
                WriteJson();

                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Gets the authenticate command.
        /// </summary>
        /// <value>The authenticate command.</value>
        public IMvxAsyncCommand AuthenticateCommand => CreateCommandWithIsBusyReThrowAsync(
            AuthenticateCommand_ExecuteAsync,
            () => authenticationService.CanAuthenticateForPassword());

        private async Task AuthenticateCommand_ExecuteAsync() => await AuthenticateAsync().ConfigureAwait(false);

        /// <summary>
        /// Authenticates this instance.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task.</returns>
        private async Task AuthenticateAsync()
        {
            // The display name is forced to equal the login before sign-in, so a stale name is
            // never sent along.
            Settings.BimPlusUserName = Settings.BimPlusUserLogin;
            await authenticationService.AuthenticateFromSettingAsync().ConfigureAwait(false);
            // Settings are written after the attempt whether or not it succeeded, keeping any
            // token the service stored.
            WriteJson();

            await RaiseAllPropertiesChanged();

            // Navigation happens only on success; a failed attempt leaves the user on this screen.
            if (authenticationService.IsAuthenticated)
            {
                await authenticationService.NavigateToApplicationBimModeAsync(applicationContextService.Setting.GetBimMode());
            }
        }

        private void WriteJson() => applicationContextService.Setting.WriteJsonBimPlusConnectionSetting();
    }
}
