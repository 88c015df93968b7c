/*
 * Code-behind for the view shown when a cross section's type is unrecognized; it only initializes
 * its XAML.
 */
namespace ZalraVan.UI.Views.CrossSectionProperties.CrossSection
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for XEP_CrossSectionUnrecognizedView.xaml
    /// </summary>
    public partial class XEP_CrossSectionUnrecognizedView : UserControl
    {
        #region constructor and destructor
        public XEP_CrossSectionUnrecognizedView()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
