/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed shear-reinforcement
 * covers view model, set by Unity through the [Dependency] property.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties;

namespace ZalraVan.UI.Views.ReinforcementProperties
{
  /// <summary>
  /// Interaction logic for XEP_ShearReinfCoversView.xaml
  /// </summary>
  public partial class XEP_ShearReinfCoversView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public OBVOLOR_ShearReinfCoversViewModel ViewModel
      {
          // The as cast gives null if DataContext is unset or of another type.
          get { return this.DataContext as OBVOLOR_ShearReinfCoversViewModel; }
          // Elements in the XAML tree inherit this value unless they override it.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_ShearReinfCoversView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
