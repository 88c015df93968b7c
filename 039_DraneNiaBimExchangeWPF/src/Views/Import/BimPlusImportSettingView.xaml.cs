/*
 * Code-behind for an MvvmCross WPF view that loads its XAML and stops combo box items from asking
 * their containers to scroll them into view.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneNia.BimExchange.WPF.Views.Import
{
    using MvvmCross.Platforms.Wpf.Views;

    /// <summary>
    /// Interaction logic for BimPlusImportSettingView.xaml
    /// </summary>
    public partial class BimPlusImportSettingView : MvxWpfView
    {
        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public BimPlusImportSettingView()
        {
            InitializeComponent();
        }


        private void RadComboBoxItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs requestBringIntoViewEventArgs)
        {
            // Marking the request handled stops it from bubbling to an enclosing ScrollViewer,
            // which would otherwise scroll to the item.
            requestBringIntoViewEventArgs.Handled = true;
        }
    }
}
