/*
 * Handles Bimcloud login by binding the API URL, user name and password to the shared settings
 * through the store modifier, then storing the session and navigating to the composed view on
 * success. Initialize attempts a login automatically when a password is already stored, after a
 * short delay on a background task. A failed login leaves the user on this view with ConnectionMsg
 * explaining why. When run from a parent process, a close command reports a cancel back through an
 * application event.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using DraneNia.Bimcloud.Business.Models.WebApi;
using DraneNia.Bimcloud.Core.Contracts.BimcloudWeb;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Implementation.Events;
using DraneNia.Bimcloud.Core.Implementation.Navigation;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.AppRun;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.Authentication
{
    public class BimcloudAuthenticationViewModel : MvvmCrossViewModelSubscriptions
    {
        private readonly IBimcloudWebCommunicator communicator;
        private readonly IBimcloudNavigation navigation;
        private readonly IBimcloudApplicationQuery query;
        private readonly IBimcloudApplicationStoreModifier modifier;

        public BimcloudAuthenticationViewModel(
            IBimcloudWebCommunicator communicator,
            IApplicationEventHandlers eventHandlers,
            IBimcloudApplicationQuery query,
            IBimcloudApplicationStoreModifier modifier,
            IBimcloudNavigation navigation) : base(eventHandlers)
        {
            this.query = query;
            this.modifier = modifier;
            this.navigation = navigation;
            this.communicator = communicator;
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            // With no stored password there is nothing to log in with automatically, so the view
            // simply waits for user input.
            if (!query.IsPasswordValid)
                return;

            IsBusy = true;
            BusyContent = "Trying to connect from setting ...";

            // The inner lambda is async, so StartNew returns a nested task; both tasks are awaited
            // so this completes when authentication finishes.
            await await new TaskFactory().StartNew(async () =>
            {
                // Blocks the background thread for half a second before the attempt.
                // IsLoginEnabled still requires a URL and a user name, so a stored password alone
                // does not start a connection.
                System.Threading.Thread.Sleep(500);

                if (IsLoginEnabled)
                    await AuthenticateCommand_ExecuteAsync().ConfigureAwait(false);
            });

            // Runs once authentication has finished, because the inner task is awaited too.
            IsBusy = false;
            BusyContent = "Done";
        }

        public string SignUpPage => @"https://workfromhome.graphisoft.com/";

        private string connectionMsg = string.Empty;
        public string ConnectionMsg
        {
            get => connectionMsg;
            set {
                connectionMsg = value;
                RaiseAllPropertiesChanged();
            }
        }

        public string SelectedApiUrl
        {
            get => query.SelectedApiUrl;
            set
            {
                // Writes go to the store modifier and reads come back from the query, so the value
                // shown is whatever the shared settings hold. Raising all properties then
                // refreshes IsLoginEnabled, which depends on all three fields.
                modifier.SelectedApiUrl = value;
                RaiseAllPropertiesChanged();
            }
        }

        public string Password
        {
            get => query.Password;
            set
            {
                modifier.Password = value;
                RaiseAllPropertiesChanged();
            }
        }

        public string UserName
        {
            get => query.UserName;
            set
            {
                modifier.UserName = value;
                RaiseAllPropertiesChanged();
            }
        }

        public bool IsLoginEnabled => !string.IsNullOrWhiteSpace(SelectedApiUrl) && !string.IsNullOrWhiteSpace(Password) &&
                                      !string.IsNullOrWhiteSpace(UserName);

        public bool IsCloseVisible => query.IsParentProcessRun;
        
        public IMvxAsyncCommand AuthenticateCommand =>
            CreateCommandWithIsBusyReThrowAsync(AuthenticateCommand_ExecuteAsync,
                () => IsLoginEnabled);

        public IMvxCommand CloseCommand =>
            new MvxCommand(CloseCommand_Execute,
                () => true);

        private void CloseCommand_Execute()
        {
            // Reports a cancel with view state None through the application event handlers instead
            // of closing anything directly; whatever handles BimcloudApplicationViewStatePayload
            // decides what happens next.
            var payLoad = new BimcloudApplicationViewStatePayload
            {
                ApplicationViewState = ApplicationViewState.None,
                IsCancelClick = true
            };

            eventHandlers.CallApplicationEvent(payLoad);
        }

        private async Task AuthenticateCommand_ExecuteAsync()
        {
            BusyContent = "Connecting to BIMcloud";
            
            // After ConfigureAwait(false), the rest of this method may continue on a thread-pool
            // thread.
            WebApiSessionContext webContext = await communicator.ConnectAsync().ConfigureAwait(false);

            // The context is stored whether or not it is valid, so query.WebContext and
            // IsContextValid reflect the latest attempt.
            modifier.WebContext = webContext;

            if (webContext.IsValid)
                await navigation.Navigate<BimcloudComposedViewModel>();
            else
                ConnectionMsg = string.IsNullOrWhiteSpace(webContext.Message)
                    ? "Combination of application stage, user name and password is invalid !"
                    : webContext.Message;
            
            // Cleared here; when this method is called from Initialize, the caller then sets the
            // text to Done.
            BusyContent = "";
        }
    }
}
