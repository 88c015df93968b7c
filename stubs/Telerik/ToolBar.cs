// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, tool bar): the plain WPF controls it extends.
using System.Windows.Controls;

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
}
