/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed shear-reinforcement
 * layouts view model, filled by Unity through the [Dependency] property.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties;

namespace ZalraVan.UI.Views.ReinforcementProperties
{
  /// <summary>
  /// Interaction logic for XEP_ShearReinforcementLayoutsView.xaml
  /// </summary>
  public partial class XEP_ShearReinforcementLayoutsView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_ShearReinforcementLayoutsViewModel ViewModel
      {
          // Returns null rather than throwing when DataContext is not this view model type.
          get { return this.DataContext as XEP_ShearReinforcementLayoutsViewModel; }
          // Child elements inherit this DataContext as their binding source unless they set their
          // own.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_ShearReinforcementLayoutsView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
