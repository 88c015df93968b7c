/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed general cross-section
 * view model, set by Unity through the [Dependency] property.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.CrossSectionProperties.GeneralShape;

namespace ZalraVan.UI.Views.CrossSectionProperties.GeneralShape
{
  /// <summary>
  /// Interaction logic for XEP_GeneralCrossSectionView.xaml
  /// </summary>
  public partial class XEP_GeneralCrossSectionView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_GeneralCrossSectionsViewModel ViewModel
      {
          // The as cast yields null when DataContext holds a different type, so callers must
          // handle null.
          get { return this.DataContext as XEP_GeneralCrossSectionsViewModel; }
          // The XAML tree below inherits this DataContext unless an element overrides it.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_GeneralCrossSectionView()
    {
      InitializeComponent();
    }
    #endregion // CTORS
  }
}
