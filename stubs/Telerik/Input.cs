// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, input controls): combo box, watermark text box,
// password box and progress bar over the WPF controls.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadComboBox : ComboBox
    {
    }

    public class RadComboBoxItem : ComboBoxItem
    {
    }

    public class RadWatermarkTextBox : TextBox
    {
    }

    /// <summary>
    /// A password box whose Password is read when PasswordChanged is raised.
    /// </summary>
    public class RadPasswordBox : Control
    {
        public static readonly RoutedEvent PasswordChangedEvent = EventManager.RegisterRoutedEvent(nameof(PasswordChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadPasswordBox));

        private string password = string.Empty;

        public event RoutedEventHandler PasswordChanged
        {
            add => AddHandler(PasswordChangedEvent, value);
            remove => RemoveHandler(PasswordChangedEvent, value);
        }

        public string Password
        {
            get => password;
            set
            {
                password = value ?? string.Empty;
                RaiseEvent(new RoutedEventArgs(PasswordChangedEvent, this));
            }
        }
    }

    public class RadProgressBar : ProgressBar
    {
    }
}
