
/*
 * Code-behind for an MvvmCross WPF view whose constructor only loads the XAML-defined content.
 */
namespace DraneNia.BimExchange.WPF.Views.ModelInformations
{
    using MvvmCross.Platforms.Wpf.Views;

    public partial class BimExchangeModelInfoView : MvxWpfView
    {
        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public BimExchangeModelInfoView()
        {
            InitializeComponent();
        }
    }
}
