/*
 * Ribbon control that receives its view model through the injected ViewModel property, which
 * stores it as DataContext. It registers a callback under "OBVOLOR_APPLICATION_DEACTIVATE" so that
 * each deactivation refreshes the longitudinal and shear layout view models.
 */
using System.Windows.Controls;
using PrideLor.Info;

namespace TeldaNo.Views.Ribbon
{
    /// <summary>
    /// Interaction logic for OBVOLOR_RibbonView.xaml
    /// </summary>
    public partial class OBVOLOR_RibbonView : UserControl
    {
        public OBVOLOR_RibbonView(IXEP_AplicationInfo appInfo)
        {
            InitializeComponent();
            appInfo.RegisterAppCallback("OBVOLOR_APPLICATION_DEACTIVATE", OnAppDeactivate);
        }

        /// <summary>
        /// Runs through the application info callback and reads ViewModel, so it relies on
        /// DataContext already holding a ribbon view model when the callback fires.
        /// </summary>
        private void OnAppDeactivate()
        {
            ViewModel.LongLayoutsViewModel.UpdateViewModel();
            ViewModel.ShearLayoutsViewModel.UpdateViewModel();
        }

        /// <summary>
        /// The data context for this control.        
        /// </summary>
        [Unity.Dependency]
        public OBVOLOR_RibbonViewModel ViewModel
        {
            get
            {
                return DataContext as OBVOLOR_RibbonViewModel;
            }

            set
            {
                DataContext = value;
            }
        }
    }
}
