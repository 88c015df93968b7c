/*
 * Exposes its DataContext as a typed free-stirrups view model and pushes it onto the named
 * elements xaml_createRoot and xaml_actualNewRoot, both when Unity injects the property and when
 * the control loads.
 */
using System.Windows.Controls;
using System.Windows;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups;

namespace ZalraVan.UI.Views.ReinforcementProperties.FreeStirrups
{
  /// <summary>
  /// Interaction logic for XEP_FreeStirrupsView.xaml
  /// </summary>
  public partial class XEP_FreeStirrupsView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public OBVOLOR_FreeStirrupsViewModel ViewModel
      {
          get { return this.DataContext as OBVOLOR_FreeStirrupsViewModel; }
          // Safe to touch the named elements here, since Unity injects the property after the
          // constructor has called InitializeComponent.
          set { this.DataContext = value; UpdateDataContext(); }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_FreeStirrupsView()
    {
      InitializeComponent();
    }

    #endregion // CTORS

    #region P R I V A T E - M E M B E R S

    ///////////////////////////////////////////////////////////////////
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Runs the same assignment at load time so the two elements reflect the control's
      // DataContext as it stands then.
      UpdateDataContext();
    }

    ///////////////////////////////////////////////////////////////////
    private void UpdateDataContext()
    {
      // These assignments replace any earlier value and write null when the cast fails, which also
      // stops these elements inheriting a DataContext from above.
      xaml_createRoot.DataContext = ViewModel;
      xaml_actualNewRoot.DataContext = ViewModel;
    }

    #endregion // PRIVATE - MEMBERS
  }
}
