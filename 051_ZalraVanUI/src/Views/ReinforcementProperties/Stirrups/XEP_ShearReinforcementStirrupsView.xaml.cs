/*
 * Code-behind for a WPF user control that exposes its DataContext as a typed shear-reinforcement
 * stirrups view model, filled by Unity through the [Dependency] property.
 */
using System.Windows.Controls;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties.Stirrups;

namespace ZalraVan.UI.Views.ReinforcementProperties.Stirrups
{
  /// <summary>
  /// Interaction logic for XEP_ShearReinforcementStirrupsView.xaml
  /// </summary>
  public partial class XEP_ShearReinforcementStirrupsView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_ShearReinfStirrupsViewModel ViewModel
      {
          // The as cast returns null if DataContext is unset or holds a different type.
          get { return this.DataContext as XEP_ShearReinfStirrupsViewModel; }
          // Children inherit this DataContext as their binding source unless they set their own.
          set { this.DataContext = value; }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_ShearReinforcementStirrupsView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
