/*
 * Login panel: on load, a valid stored access token triggers an automatic login, and the button
 * logs in explicitly.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace TalvoMex.Views
{
    public partial class NoLoginControl : UserControl
    {
        public NoLoginControl()
        {
            InitializeComponent();
        }

        private async void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            await LoginAsync();
        }

        private async void WindowLoaded(object sender, RoutedEventArgs e)
        {
            await IsAccessTokenValidLogin();
        }

        private async Task<bool> IsAccessTokenValidLogin()
        {
            // Both paths go through LoginAsync, so the busy indicator covers the whole login call.
            if (await BimPlusConnector.Instance.AccessToken.IsAccessTokenValidAsync())
            {
                return await LoginAsync();
            }

            // When the token is invalid, no login is attempted and true is still returned.
            return true;
        }

        private async Task<bool> LoginAsync()
        {
            LoginBusyIndicator.IsBusy = true;
            var result = await BimPlusConnector.Instance.Login(this.Dispatcher);
            LoginBusyIndicator.IsBusy = false;
            return result;
        }
    }
}
