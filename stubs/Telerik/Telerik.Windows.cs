// Stand-in for Telerik UI for WPF (namespace Telerik.Windows): its routed event arguments.
using System.Windows;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }
}
