// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, buttons): a push button.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }
}
