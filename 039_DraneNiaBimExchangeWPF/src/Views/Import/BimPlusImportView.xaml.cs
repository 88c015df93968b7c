
/*
 * Code-behind for an MvvmCross WPF view; its constructor only loads the XAML-defined content, and
 * nothing else is done here.
 */
namespace DraneNia.BimExchange.WPF.Views.Import
{
    using MvvmCross.Platforms.Wpf.Views;

    /// <summary>
    /// Interaction logic for BimPlusImportView.xaml
    /// </summary>
    public partial class BimPlusImportView : MvxWpfView
    {
        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public BimPlusImportView()
        {
            InitializeComponent();
        }


    }
}
