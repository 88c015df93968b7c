// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, buttons): the button over the WPF button.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }
}
