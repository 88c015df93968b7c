/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed reinforcement view
 * model, filled by Unity through the [Dependency] property.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties;

namespace ZalraVan.UI.Views.ReinforcementProperties
{
  /// <summary>
  /// Interaction logic for XEP_ConSecPropReinforcementView.xaml
  /// </summary>
  public partial class XEP_ConSecPropReinforcementView : UserControl
  {
      #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
    public OBVOLOR_ConSecPropReinforcementViewModel ViewModel
    {
        // Yields null instead of throwing when DataContext is not this view model type.
        get { return this.DataContext as OBVOLOR_ConSecPropReinforcementViewModel; }
        // The XAML tree below inherits this value as its binding source.
        set { this.DataContext = value; }
    }
    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_ConSecPropReinforcementView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
