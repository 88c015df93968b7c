/*
 * Code-behind for a WPF user control whose only logic is a typed ViewModel property over its
 * DataContext, which Unity fills through the [Dependency] attribute when it resolves or builds up
 * the view.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.CrossSectionProperties.CrossSection;

namespace ZalraVan.UI.Views.CrossSectionProperties.CrossSection
{
  /// <summary>
  /// Interaction logic for XEP_CrossSectionCircleView.xaml
  /// </summary>
  public partial class XEP_CrossSectionCircleView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_CrossSectionCirclesViewModel ViewModel
      {
          // The as cast returns null rather than throwing when DataContext is unset or holds
          // another type.
          get { return this.DataContext as XEP_CrossSectionCirclesViewModel; }
          // Child elements that set no DataContext of their own inherit this value as their
          // binding source.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_CrossSectionCircleView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
