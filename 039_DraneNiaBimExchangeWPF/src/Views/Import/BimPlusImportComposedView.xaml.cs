
/*
 * Code-behind for an MvvmCross WPF view; its constructor only loads the XAML-defined content, and
 * no other logic lives here.
 */
namespace DraneNia.BimExchange.WPF.Views.Import
{
    using MvvmCross.Platforms.Wpf.Views;

    /// <summary>
    /// Interaction logic for BimPlusImportComposedView.xaml
    /// </summary>
    public partial class BimPlusImportComposedView : MvxWpfView
    {
        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public BimPlusImportComposedView()
        {
            InitializeComponent();
        }
    }
}
