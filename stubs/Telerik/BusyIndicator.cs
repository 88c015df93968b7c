// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, busy indicator): content that is covered while IsBusy.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator), new PropertyMetadata(false, (d, e) => ((UIElement)d).IsEnabled = !(bool)e.NewValue));

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }
    }
}
