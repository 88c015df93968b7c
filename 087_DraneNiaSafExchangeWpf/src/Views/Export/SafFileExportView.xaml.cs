/*
 * Toggles the view model's development mode when Ctrl+Shift+D is pressed in the grid.
 */
using System.Windows.Controls;
using System.Windows.Input;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Export;

namespace DraneNia.SafExchange.Wpf.Views.Export
{
    public partial class SafFileExportView : MvxWpfView
    {
        public SafFileExportView()
        {
            InitializeComponent();
        }
        private void Grid_KeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Only Control and Shift are masked, so the shortcut still matches if Alt is also
            // held. Pressing it again flips the flag back.
            if (keyEventArgs.Key                                  == Key.D &&
                (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) ==
                (ModifierKeys.Control | ModifierKeys.Shift))
            {
               // The key press is ignored unless DataContext is a SafFileExportViewModel.
               if (DataContext is SafFileExportViewModel safFileExportViewModel)
               {
                  safFileExportViewModel.IsDevelopmentMode = !safFileExportViewModel.IsDevelopmentMode;
               }
            }
        }
    }
}
