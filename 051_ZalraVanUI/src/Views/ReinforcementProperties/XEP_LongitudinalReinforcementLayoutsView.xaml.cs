/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed longitudinal
 * reinforcement layouts view model.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties;

namespace ZalraVan.UI.Views.ReinforcementProperties
{
  /// <summary>
  /// Interaction logic for XEP_LongitudinalReinforcementLayoutsView.xaml
  /// </summary>
  public partial class XEP_LongitudinalReinforcementLayoutsView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

    /// <summary>
    /// Unity sets this property when it resolves or builds up the view.
    /// </summary>
    [Dependency]
    public OBVOLOR_LongitudinalReinforcementLayoutsViewModel ViewModel
    {
      // Returns null, not an exception, when DataContext holds another type.
      get { return this.DataContext as OBVOLOR_LongitudinalReinforcementLayoutsViewModel; }
      // Child elements inherit this DataContext unless they set their own.
      set { this.DataContext = value; }
    }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_LongitudinalReinforcementLayoutsView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
