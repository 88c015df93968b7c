/*
 * Import view code-behind that does nothing beyond loading its XAML.
 */
using MvvmCross.Platforms.Wpf.Views;

namespace DraneNia.SafExchange.Wpf.Views
{
    public partial class SafImportView : MvxWpfView
    {
        public SafImportView()
        {
            InitializeComponent();
        }
    }
}
