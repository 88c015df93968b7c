/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML in the constructor.
 */
using System.Windows.Controls;

namespace ZalraVan.UI.Views
{
  /// <summary>
  /// Interaction logic for ZalraVanConcreteView.xaml
  /// </summary>
  public partial class ZalraVanConcreteView : UserControl
  {
    #region C T O R S

    public ZalraVanConcreteView()
    {
      InitializeComponent();
    }

    #endregion // CTORS
  }
}
