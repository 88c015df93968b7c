/*
 * Converter that negates a bool in both directions, so two-way bindings round-trip. For example,
 * true shows as false and false is written back as true. A non-bool value throws on unboxing.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PrideLor.Converters
{
    #region BoolNegatorConverter
    [ValueConversion(typeof(Boolean), typeof(Boolean))]
    public class OBVOLOR_BoolNegatorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boolItem = (bool)value;
            return boolItem ? false : true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boolItem = (bool)value;
            return boolItem ? false : true;
        }
    }
    #endregion
}
