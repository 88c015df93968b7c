/*
 * Code-behind for the EMD manipulating control: it only loads its XAML, and Unity fills ViewModel
 * after construction through property injection.
 */
namespace XEP_SectionCheck.Views.EmdManipulating
{
    using Unity;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for XEP_EmdManipulating.xaml
    /// </summary>
    public partial class XEP_EmdManipulatingView : UserControl
    {
        #region PublicProperty

        /// <summary>
        /// ViewModel is just a typed view of DataContext, so reading it gives null whenever
        /// DataContext holds another type.
        /// </summary>
        [Dependency]
        public XEP_EmdManipulatingViewModel ViewModel { get { return DataContext as XEP_EmdManipulatingViewModel; } set { DataContext = value; } }

        #endregion

        #region Constructor

        public XEP_EmdManipulatingView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
