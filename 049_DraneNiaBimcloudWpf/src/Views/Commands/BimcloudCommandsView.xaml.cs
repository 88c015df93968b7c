/*
 * Code-behind for the commands view; it only loads its XAML.
 */
using MvvmCross.Platforms.Wpf.Views;

namespace DraneNia.Bimcloud.Wpf.Views.Commands
{
    /// <summary>
    /// Interaction logic for BimcloudCommandsView.xaml
    /// </summary>
    public partial class BimcloudCommandsView
    {
        public BimcloudCommandsView()
        {
            InitializeComponent();
        }

    }
}
