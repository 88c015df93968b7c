
namespace DraneNia.BimExchange.WPF.Views.Export
{
    using MvvmCross.Platforms.Wpf.Views;

    /// <summary>
    /// Interaction logic for BimPlusExportComposedView.xaml
    /// </summary>
    public partial class BimPlusExportComposedView : MvxWpfView
    {
        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public BimPlusExportComposedView()
        {
            // Loads its XAML only; the child views get their view models through bindings.
            InitializeComponent();
        }
    }
}
