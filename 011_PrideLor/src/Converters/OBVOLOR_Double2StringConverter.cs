/*
 * Converter between double and text. Convert formats the value with the Precision format string,
 * "F2" by default, in the binding's culture. The sentinel double.MinValue shows as "NA".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using PrideLor.ParseHelp;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(double), typeof(string))]
    public class OBVOLOR_Double2StringConverter : IValueConverter
    {
        public OBVOLOR_Double2StringConverter()
        {
            Precision = "F2";
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (double)value;
            if (val == double.MinValue)
            {
                return "NA";
            }

            // For example, with "F2" the value 3.14159 becomes "3.14". The decimal separator comes
            // from the culture passed in.
            var stringResult = val.ToString(Precision, culture);
            return stringResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack turns empty text into 0.0. Anything else goes through the GetDouble
            // extension.
            var strValue = value.ToString();
            if (string.IsNullOrEmpty(strValue))
                return 0.0;

            var doubleValue = strValue.GetDouble();
            return doubleValue;
        }

        public string Precision { get; set; }
    }
}
