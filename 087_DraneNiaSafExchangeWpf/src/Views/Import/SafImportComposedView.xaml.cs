/*
 * Code-behind for the composed import view. It only loads its XAML.
 */
using MvvmCross.Platforms.Wpf.Views;

namespace DraneNia.SafExchange.Wpf.Views.Import
{
    public partial class SafImportComposedView : MvxWpfView
    {
        public SafImportComposedView()
        {
            InitializeComponent();
        }
    }
}
