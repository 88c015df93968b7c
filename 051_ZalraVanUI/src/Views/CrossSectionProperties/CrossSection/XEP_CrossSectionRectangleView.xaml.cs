/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed rectangles view
 * model, which Unity fills through the [Dependency] property when it builds up the view.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.CrossSectionProperties.CrossSection;

namespace ZalraVan.UI.Views.CrossSectionProperties.CrossSection
{
  /// <summary>
  /// Interaction logic for XEP_CrossSectionRectangleView.xaml
  /// </summary>
  public partial class XEP_CrossSectionRectangleView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_CrossSectionRectanglesViewModel ViewModel
      {
          // Returns null instead of throwing when DataContext is unset or is not this view model
          // type.
          get { return this.DataContext as XEP_CrossSectionRectanglesViewModel; }
          // Setting DataContext makes the view model the binding source for every child that does
          // not set its own.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_CrossSectionRectangleView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
