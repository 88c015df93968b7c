/*
 * Exposes its DataContext as a typed free-stirrup shape view model and assigns it to two named
 * elements, xaml_createRoot and xaml_actualNewRoot, whenever Unity sets the property and again
 * when the control loads.
 */
using System.Windows.Controls;
using System.Windows;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups;

namespace ZalraVan.UI.Views.ReinforcementProperties.FreeStirrups
{
  /// <summary>
  /// Interaction logic for XEP_FreeStirrupShapeView.xaml
  /// </summary>
  public partial class XEP_FreeStirrupShapeView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public OBVOLOR_FreeStirrupShapeViewModel ViewModel
      {
          get { return this.DataContext as OBVOLOR_FreeStirrupShapeViewModel; }
          // UpdateDataContext can touch the named elements here, because Unity property injection
          // follows the constructor's InitializeComponent call.
          set { this.DataContext = value; UpdateDataContext(); }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_FreeStirrupShapeView()
    {
      InitializeComponent();
    }

    #endregion // CTORS

    #region P R I V A T E - M E M B E R S

    ///////////////////////////////////////////////////////////////////
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Reapplies the assignment at load time so both named elements follow the DataContext the
      // control holds by then.
      UpdateDataContext();
    }

    ///////////////////////////////////////////////////////////////////
    private void UpdateDataContext()
    {
      // Both assignments are unconditional: they replace any earlier value and set null when the
      // DataContext is not the expected type, which also blocks inheritance for these elements.
      xaml_createRoot.DataContext = ViewModel;
      xaml_actualNewRoot.DataContext = ViewModel;
    }

    #endregion // PRIVATE - MEMBERS
  }
}
