/*
 * Keeps the authentication view model's Password in step with the password box, because a WPF
 * PasswordBox's Password is not a bindable dependency property. Each PasswordChanged event copies
 * the current value when the data context is a BimcloudAuthenticationViewModel.
 */
using System.Windows;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Authentication;
using Telerik.Windows.Controls;

namespace DraneNia.Bimcloud.Wpf.Views.Authentication
{
    /// <summary>
    /// Interaction logic for BimcloudAuthenticationView.xaml
    /// </summary>
    public partial class BimcloudAuthenticationView
    {
        public BimcloudAuthenticationView()
        {
            InitializeComponent();
        }

        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            var viewModel = this.DataContext as BimcloudAuthenticationViewModel;

            if (viewModel!=null)
            {
                // The handler serves both the Telerik RadPasswordBox and the standard WPF
                // PasswordBox. A sender of any other type leaves Password unchanged.
                var radBox = sender as RadPasswordBox;

                if (radBox != null)
                {
                    viewModel.Password = radBox.Password;
                }

                var box = sender as System.Windows.Controls.PasswordBox;
                if (box != null)
                {
                    viewModel.Password = box.Password;
                }
            }
        }
    }
}
