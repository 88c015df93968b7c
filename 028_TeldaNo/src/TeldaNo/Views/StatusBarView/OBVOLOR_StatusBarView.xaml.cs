using Unity;
using System.Windows.Controls;

namespace TeldaNo.Views.StatusBarView
{
    /// <summary>
    /// Interaction logic for OBVOLOR_StatusBarView.xaml
    /// </summary>
    public partial class OBVOLOR_StatusBarView : UserControl
    {
        public OBVOLOR_StatusBarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The data context for this control.        
        /// </summary>
        [Dependency]
        public OBVOLOR_StatusBarViewModel ViewModel
        {
            // Unity sets this through the Dependency attribute. The getter returns null when the
            // DataContext is not this view model type.
            get
            {
                return DataContext as OBVOLOR_StatusBarViewModel;
            }

            set
            {
                DataContext = value;
            }
        }
    }
}
