/*
 * Converter that maps a bool to one of two SolidColorBrush values, enabled for true and disabled
 * for false. The defaults are parsed from hex strings in the constructor and can be replaced
 * through the public setters. A non-bool value throws on unboxing. ConvertBack reports
 * NotSupportedException through XEP_Exceptions.Throw.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(Boolean), typeof(SolidColorBrush))]
    public class OBVOLOR_BoolToEnabledBrushConverter : IValueConverter
    {
        public OBVOLOR_BoolToEnabledBrushConverter()
        {
            var converter = new BrushConverter();
            // The casts hold because BrushConverter returns a SolidColorBrush for a plain hex
            // colour string.
            BrushEnabled = (SolidColorBrush)converter.ConvertFromString("#000000");
            BrushDisabled = (SolidColorBrush)converter.ConvertFromString("#999999");
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var boolItem = (bool)value;

            if (boolItem)
                return BrushEnabled;

            return BrushDisabled;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            XEP_Exceptions.Throw<NotSupportedException>(Language.NOT_SUPPORTED_EXCEPTION);
            return null;
        }

        public SolidColorBrush BrushEnabled { get; set; }

        public SolidColorBrush BrushDisabled { get; set; }
    }
}
