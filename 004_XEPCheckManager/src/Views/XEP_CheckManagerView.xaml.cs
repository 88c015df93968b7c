/*
 * Code-behind for a user control whose injected view model becomes its DataContext, so XAML
 * bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using XEP_CheckManager.ViewModels;
using Unity;

namespace XEP_CheckManager.Views
{
    /// <summary>
    /// Interaction logic for XEP_CheckManagerView.xaml
    /// </summary>
    public partial class XEP_CheckManagerView : UserControl
    {
        /// <summary>
        /// Unity assigns this property when it builds the view; the setter is the injection point.
        /// </summary>
        [Dependency]
        public XEP_CheckManagerViewModel ViewModel
        {
            get
            {
                return DataContext as XEP_CheckManagerViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public XEP_CheckManagerView()
        {
            InitializeComponent();
        }
    }
}
