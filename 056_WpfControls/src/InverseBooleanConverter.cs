/*
 * One-way WPF value converter that negates a boolean, and only for bindings whose target property
 * is itself a boolean.
 */
using System;
using System.Windows.Data;

namespace WpfControls
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");

            // The source must be a boxed bool, or the cast fails.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
