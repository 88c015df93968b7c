using Unity;
using System.Windows.Controls;
using TeldaNo.ViewModel.EsaModel;

namespace TeldaNo.Views.EsaModel
{
    /// <summary>
    /// Interaction logic for OBVOLOR_EsaModelView.xaml
    /// </summary>
    public partial class OBVOLOR_EsaModelView : UserControl
    {
        public OBVOLOR_EsaModelView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The data context for this control.        
        /// </summary>
        [Dependency]
        public OBVOLOR_EsaModelViewModel ViewModel
        {
            // Unity sets this through the Dependency attribute. The getter returns null when the
            // DataContext is not this view model type.
            get
            {
                return DataContext as OBVOLOR_EsaModelViewModel;
            }

            set
            {
                DataContext = value;
            }
        }
    }
}
