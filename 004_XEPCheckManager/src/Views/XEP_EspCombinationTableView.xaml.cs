/*
 * Code-behind for a combination table user control; Unity injects its view model through the
 * ViewModel property, which stores it as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using XEP_CheckManager.ViewModels;
using Unity;

namespace XEP_CheckManager.Views
{
    /// <summary>
    /// Interaction logic for XEP_EspCombinationTableView.xaml
    /// </summary>
    public partial class XEP_CombinationTableView : UserControl
    {
        [Dependency]
        public XEP_CombinationTableViewModel ViewModel
        {
            get
            {
                return DataContext as XEP_CombinationTableViewModel;
            }
            set
            {
                // Child elements inherit this DataContext, so they bind to the injected view
                // model.
                this.DataContext = value;
            }
        }
        public XEP_CombinationTableView()
        {
            InitializeComponent();
        }
    }
}
