using System.Windows.Controls;

namespace TeldaNo.Views.Report
{
    /// <summary>
    /// Interaction logic for OBVOLOR_ReportView.xaml
    /// </summary>
    public partial class OBVOLOR_ReportView : UserControl
    {
        /// <summary>
        /// All content of this view comes from its XAML, a single StatusBar.
        /// </summary>
        public OBVOLOR_ReportView()
        {
            InitializeComponent();
        }
    }
}
