

/*
 * Code-behind for an MvvmCross WPF view; its constructor only loads the XAML-defined content, and
 * no other logic lives here.
 */
namespace DraneNia.BimExchange.WPF.Views.Export
{
    using MvvmCross.Platforms.Wpf.Views;

    /// <summary>
    /// Interaction logic for BimExchangeExportModelView.xaml
    /// </summary>
    public partial class BimExchangeExportModelView : MvxWpfView
    {
        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public BimExchangeExportModelView()
        {
            InitializeComponent();
        }



    }
}
