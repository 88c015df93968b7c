/*
 * Exposes its DataContext as a typed branch view model and copies it onto the named element
 * xaml_createRoot, both when Unity sets the property and when the control loads.
 */
using System.Windows.Controls;
using System.Windows;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups;

namespace ZalraVan.UI.Views.ReinforcementProperties.FreeStirrups
{
  /// <summary>
  /// Interaction logic for XEP_BranchView.xaml
  /// </summary>
  public partial class XEP_BranchView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_BranchViewModel ViewModel
      {
          get { return this.DataContext as XEP_BranchViewModel; }
          // The named element is already created here, since Unity sets properties only after the
          // constructor has run InitializeComponent.
          set { this.DataContext = value; UpdateDataContext(); }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_BranchView()
    {
      InitializeComponent();
    }

    #endregion // CTORS

    #region P R I V A T E - M E M B E R S

    ///////////////////////////////////////////////////////////////////
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Repeats the assignment at load time, so xaml_createRoot matches whatever DataContext the
      // control has by then.
      UpdateDataContext();
    }

    ///////////////////////////////////////////////////////////////////
    private void UpdateDataContext()
    {
      // Overwrites any value xaml_createRoot had, with null when the control's DataContext is not
      // a XEP_BranchViewModel, which then also stops that element inheriting a DataContext.
      xaml_createRoot.DataContext = ViewModel;
    }

    #endregion // PRIVATE - MEMBERS
  }
}
