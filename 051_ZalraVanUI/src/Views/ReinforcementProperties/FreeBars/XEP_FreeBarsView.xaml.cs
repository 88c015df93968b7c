/*
 * Exposes its DataContext as a typed free-bars view model and also hands that view model to three
 * named elements, both when Unity sets the property and again when the control loads. Each element
 * gets the view model only if its DataContext reads null at that moment.
 */
using System.Windows.Controls;
using System.Windows;
using Unity;
using ZalraVan.UI.ViewModels.ReinforcementProperties.FreeBars;

namespace ZalraVan.UI.Views.ReinforcementProperties.FreeBars
{
  /// <summary>
  /// Interaction logic for XEP_FreeBarsView.xaml
  /// </summary>
  public partial class XEP_FreeBarsView : UserControl
  {
    #region P U B L I C - M E M B E R S

    #region *** Properties ***

      ///////////////////////////////////////////////////////////////////
      // ViewModel
      [Dependency]
      public XEP_FreeBarsViewModel ViewModel
      {
          get { return this.DataContext as XEP_FreeBarsViewModel; }
          // Unity injects properties after the constructor, so InitializeComponent has already
          // filled the named fields that UpdateDataContext uses.
          set { this.DataContext = value; UpdateDataContext(); }
      }

    #endregion // Properties

    #endregion // PUBLIC - MEMBERS

    #region C T O R S

    public XEP_FreeBarsView()
    {
      InitializeComponent();
    }

    #endregion // CTORS

    #region P R I V A T E - M E M B E R S

    ///////////////////////////////////////////////////////////////////
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // A second pass at load time covers any named element whose DataContext was still null when
      // the property was set.
      UpdateDataContext();
    }

    ///////////////////////////////////////////////////////////////////
    private void UpdateDataContext()
    {
      // WPF reports an inherited DataContext when reading it, so an element that already inherits
      // this control's view model, or has its own value, is left alone; only elements that read
      // null are assigned. If ViewModel itself is null, the assignment leaves them null.
      if (xaml_createRoot.DataContext == null)
        xaml_createRoot.DataContext = ViewModel;
      if (xaml_actualNewRoot.DataContext == null)
        xaml_actualNewRoot.DataContext = ViewModel;
      if (xaml_actualNewRoot2.DataContext == null)
        xaml_actualNewRoot2.DataContext = ViewModel;

    }

    #endregion // PRIVATE - MEMBERS
  }
}
