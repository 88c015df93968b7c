/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed longitudinal
 * reinforcement layers view model, which Unity sets through the [Dependency] property.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties.BarsInLayers;

namespace ZalraVan.UI.Views.ReinforcementProperties.BarsInLayers
{
  /// <summary>
  /// Interaction logic for XEP_LongitudinalReinforcementLayersView.xaml
  /// </summary>
  public partial class XEP_LongitudinalReinforcementLayersView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public OBVOLOR_LongitudinalReinforcementLayersViewModel ViewModel
      {
          // The as cast gives null instead of an exception when DataContext is not this view model
          // type.
          get { return this.DataContext as OBVOLOR_LongitudinalReinforcementLayersViewModel; }
          // The XAML tree beneath inherits this value wherever an element sets no DataContext of
          // its own.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_LongitudinalReinforcementLayersView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
