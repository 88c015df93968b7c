/*
 * Code-behind for a user control that keeps its view model in DataContext, where Unity places it
 * through property injection.
 */
using System.Windows;
using System.Windows.Controls;
using XEP_CheckManager.ViewModels;
using Unity;

namespace XEP_CheckManager.Views
{
    /// <summary>
    /// Interaction logic for XEP_CalculationResultView.xaml
    /// </summary>
    public partial class XEP_CalculationResultView : UserControl
    {
        [Dependency]
        public XEP_CalculationResultViewModel ViewModel
        {
            get
            {
                // The as cast returns null when DataContext is unset or holds a different type.
                return DataContext as XEP_CalculationResultViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
        public XEP_CalculationResultView()
        {
            InitializeComponent();
        }
    }
}
