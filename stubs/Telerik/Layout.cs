// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, layout control): panels that lay out their children.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadLayoutControl : StackPanel
    {
    }

    public class LayoutControlTabGroup : TabControl
    {
    }
}
