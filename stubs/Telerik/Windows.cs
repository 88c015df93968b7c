// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, RadWindow dialogs): an alert shown as a WPF message
// box with its header as caption.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class DialogParameters
    {
        public object Header { get; set; }

        public object Content { get; set; }

        public double? LeftOffset { get; set; }
    }

    public static class RadWindow
    {
        public static void Alert(DialogParameters dialogParameters)
        {
            MessageBox.Show(dialogParameters.Content?.ToString() ?? string.Empty, dialogParameters.Header?.ToString() ?? string.Empty);
        }
    }
}
