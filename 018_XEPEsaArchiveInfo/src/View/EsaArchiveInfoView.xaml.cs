/*
 * Hosts the archive info UI. When MEF sets the imported view model, it becomes the DataContext,
 * gets the carousel control, and receives a theme if no WPF application supplies one.
 */
using XEP_EsaArchiveInfo.ViewModel;
using XEP_Common;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace XEP_EsaArchiveInfo.View
{
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [Export]
  public partial class EsaArchiveInfoView : UserControl
  {
    [ImportingConstructor]
    public EsaArchiveInfoView()
    {
      InitializeComponent();
    }

    [Import]
    public EsaArchiveInfoViewModel ViewModel
    {
      set
      {
        DataContext = value;
        value.ImageCarousel = esaImageRadCarousel;
        value.SetCorrectTheme( this );
      }
    }
  }
}
