/*
 * Lets the user toggle the export view model's development mode by pressing Ctrl+Shift+D while the
 * grid has keyboard focus.
 */
using System.Windows.Controls;
using System.Windows.Input;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Export;

namespace DraneNia.Bimcloud.Wpf.Views.Export
{
    /// <summary>
    /// Interaction logic for BimcloudExportView.xaml
    /// </summary>
    public partial class BimcloudExportView
    {
        public BimcloudExportView()
        {
            InitializeComponent();
        }

        private void Grid_KeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // The mask checks only that Control and Shift are both held, so the toggle still fires
            // if Alt is also down.
            if (keyEventArgs.Key == Key.D && 
                (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == (ModifierKeys.Control | ModifierKeys.Shift))
            {
                var projectOptionsViewModel = this.DataContext as BimcloudExportViewModel;
                if (projectOptionsViewModel != null)
                {
                    projectOptionsViewModel.IsDevelopmentMode = !projectOptionsViewModel.IsDevelopmentMode;
                }
            }
        }
    }
}
