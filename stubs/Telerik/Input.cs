// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, input controls): combo box, watermark text box,
// password box, progress bar and auto-complete box over the WPF controls.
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

    /// <summary>
    /// A box that offers the matching items of its list while the user types.
    /// </summary>
    public class RadAutoCompleteBox : ComboBox
    {
        public RadAutoCompleteBox()
        {
            IsEditable = true;
        }
    }
}
