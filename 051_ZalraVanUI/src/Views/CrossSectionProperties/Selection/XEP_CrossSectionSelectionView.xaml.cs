/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed cross-section
 * selection view model, set by Unity through the [Dependency] property.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.CrossSectionProperties.Selection;

namespace ZalraVan.UI.Views.CrossSectionProperties.Selection
{
  /// <summary>
  /// Interaction logic for XEP_CrossSectionSelectionView.xaml
  /// </summary>
  public partial class XEP_CrossSectionSelectionView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_CrossSectionSelectionViewModel ViewModel
      {
          // Returns null when DataContext is unset or holds a different type, rather than
          // throwing.
          get { return this.DataContext as XEP_CrossSectionSelectionViewModel; }
          // Child elements inherit this DataContext as their binding source unless they set their
          // own.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_CrossSectionSelectionView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
