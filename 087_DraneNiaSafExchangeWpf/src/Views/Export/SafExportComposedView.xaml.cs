/*
 * Code-behind for an MvvmCross WPF view that only loads its XAML.
 */
using MvvmCross.Platforms.Wpf.Views;

namespace DraneNia.SafExchange.Wpf.Views.Export
{
    public partial class SafExportComposedView : MvxWpfView
    {
        public SafExportComposedView()
        {
            InitializeComponent();
        }
    }
}
