// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls), which NuGet does not serve: its controls
// used in XAML, each the plain WPF control it extends, under Telerik's XAML namespace.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A tool bar of items and separators.
    /// </summary>
    public class RadToolBar : ToolBar
    {
    }

    public class RadToolBarSeparator : Separator
    {
    }

    /// <summary>
    /// A drop-down list with a selected item.
    /// </summary>
    public class RadComboBox : ComboBox
    {
    }
}
