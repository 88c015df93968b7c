using MvvmCross.Platforms.Wpf.Views;

namespace DraneNia.Bimcloud.Wpf.Views.AppRun
{
    /// <summary>
    /// Interaction logic for BimcloudComposedView.xaml
    /// </summary>
    public partial class BimcloudComposedView
    {
        /// <summary>
        /// Only loads the XAML; the child views get their view models by binding.
        /// </summary>
        public BimcloudComposedView()
        {
            InitializeComponent();
        }
    }
}
