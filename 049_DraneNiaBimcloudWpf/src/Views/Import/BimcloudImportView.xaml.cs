/*
 * Code-behind for the import view; it only loads its XAML and adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using MvvmCross.Platforms.Wpf.Views;
using Telerik.Windows.Controls;

namespace DraneNia.Bimcloud.Wpf.Views.Import
{
    /// <summary>
    /// Interaction logic for BimcloudImportView.xaml
    /// </summary>
    public partial class BimcloudImportView
    {
        public BimcloudImportView()
        {
            InitializeComponent();
        }
    }
}
