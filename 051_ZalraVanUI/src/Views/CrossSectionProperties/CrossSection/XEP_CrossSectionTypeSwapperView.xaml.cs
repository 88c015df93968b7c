/*
 * Code-behind for a control that shows one of three cross-section sub-views (unrecognized, circle,
 * rectangle) in a swapping region. The constructor sets the region name on the swapper and
 * registers one view proxy under each of three names. Unity then injects the view model through
 * the ViewModel property, whose setter maps each cross-section type to the matching name and
 * installs a callback that toggles the region to the view the model currently names. On Loaded,
 * the swapper is told which view to show first.
 */
namespace ZalraVan.UI.Views.CrossSectionProperties.CrossSection
{
    using Unity;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using ZalraVan.UI.ViewModels.CrossSectionProperties.CrossSection;
    using XEP_Prism.Interfaces.RegionHelp;
    using XEP_Prism.Interfaces.UserControlHelp;
    using XEP_SectionCheckInterfaces.Infrastructure;

    /// <summary>
    /// Interaction logic for XEP_CrossSectionTypeSwapperView.xaml
    /// </summary>
    public partial class XEP_CrossSectionTypeSwapperView : UserControl
    {
        private IXEP_RegionViewSwaper m_swapper;

        #region Unity-DependencyProperty View-ViewModel
        /// <summary>
        /// The [Dependency] attribute makes Unity set this after construction, so m_swapper is
        /// already configured when the setter runs.
        /// </summary>
        [Dependency]
        public XEP_CrossSectionTypeSwapperViewModel ViewModel
        {
            get { return this.DataContext as XEP_CrossSectionTypeSwapperViewModel; }
            set
            {
                this.DataContext = value;
                // These strings must match the proxy names registered in the constructor, or the
                // swapper receives a name it does not know.
                value.ViewNames[XEP_eCrossSectionType.eUnrecognized] = "ZalraVan.UI_crossSectionTypeUnrecognizedViewRegionName";
                value.ViewNames[XEP_eCrossSectionType.eCircle] = "ZalraVan.UI_crossSectionTypeCircleViewRegionName";
                value.ViewNames[XEP_eCrossSectionType.eRectangle] = "ZalraVan.UI_crossSectionTypeRectangleViewRegionName";
                // The callback reads ViewModel from DataContext each time it runs, so it always
                // uses the current view model's view name.
                value.SwitchViewCallBack = new Action(() =>
                {
                    this.m_swapper.ToggleView(this.ViewModel.GetViewName());
                });
            }
        }
        #endregion
        #region constructor and destructor
        public XEP_CrossSectionTypeSwapperView(IXEP_RegionViewSwaper regionManager, IXEP_ViewProxy<XEP_CrossSectionUnrecognizedView> unrecognized, IXEP_ViewProxy<XEP_CrossSectionCircleView> circle, IXEP_ViewProxy<XEP_CrossSectionRectangleView> rectangle)
        {
            this.InitializeComponent();

            // Name of view injection
            this.m_swapper = regionManager;
            // The region name must be set before proxies are added and before any toggle.
            this.m_swapper.RegionName = "ZalraVan.UI_crossSectionTypeSwapperViewSwappingRegionName";
            this.m_swapper.AddUserControlProxy("ZalraVan.UI_crossSectionTypeUnrecognizedViewRegionName", unrecognized);
            this.m_swapper.AddUserControlProxy("ZalraVan.UI_crossSectionTypeCircleViewRegionName", circle);
            this.m_swapper.AddUserControlProxy("ZalraVan.UI_crossSectionTypeRectangleViewRegionName", rectangle);
        }
        #endregion

        #region View-ViewModel interaction
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows the initial view for the type the view model holds at load time.
            this.m_swapper.UserControl_Loaded(this.ViewModel.GetViewName());
        }
        #endregion
    }
}
