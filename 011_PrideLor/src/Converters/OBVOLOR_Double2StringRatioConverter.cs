/*
 * Converter that shows a double divided by a ratio and parses text back multiplied by the same
 * ratio. The text uses Precision, "F0" by default.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using PrideLor.ParseHelp;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(double), typeof(string))]
    public class OBVOLOR_Double2StringRatioConverter : IValueConverter
    {
        private double m_ratioConvertBack;

        private double m_ratioConvert;

        public OBVOLOR_Double2StringRatioConverter(double ratioConvertBack)
        {
            // The ratio goes through the property setter, so the reciprocal that Convert uses is
            // always updated with it.
            RatioConvertBack = ratioConvertBack;
            Precision = "F0";
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, with a ratio of 1000, the value 2400 becomes 2.4 and is shown as "2"
            // with "F0".
            var val = ((double)value) * m_ratioConvert;
            var stringResult = val.ToString(Precision, culture);
            return stringResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = value.ToString();
            if (string.IsNullOrEmpty(strValue))
                return 0.0;

            var doubleValue = strValue.GetDouble();
            // Empty text gives 0.0 without applying the ratio. With a ratio of 1000, parsed text
            // yielding 2 returns 2000.
            return doubleValue * RatioConvertBack;
        }

        public string Precision { get; set; }

        public double RatioConvertBack
        {
            get { return m_ratioConvertBack; }
            set
            {
                m_ratioConvertBack = value;
                // A ratio of zero makes m_ratioConvert positive infinity under floating-point
                // division.
                m_ratioConvert = 1.0 / m_ratioConvertBack;
            }
        }
    }
}
