/*
 * Code-behind for a table user control whose Unity-injected view model is stored as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using XEP_CheckManager.ViewModels;
using Unity;

namespace XEP_CheckManager.Views
{
    /// <summary>
    /// Interaction logic for XEP_CheckTableView.xaml
    /// </summary>
    public partial class XEP_CheckTableView : UserControl
    {
        [Dependency]
        public XEP_CheckTableViewModel ViewModel
        {
            get
            {
                // Returns null if DataContext is still unset or was replaced by an object of
                // another type.
                return DataContext as XEP_CheckTableViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
        public XEP_CheckTableView()
        {
            InitializeComponent();
        }
    }
}
