/*
 * Converter between radians in the source and degrees shown, using XEP_MathUtils. Only the
 * displayed direction is rounded, to Digits places, which defaults to 2.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using PrideLor.Math;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(double), typeof(double))]
    public class OBVOLOR_RadiansToDegreesConverter : IValueConverter
    {
        public OBVOLOR_RadiansToDegreesConverter()
        {
            Digits = 2;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var valueInRad = (double)value;
            var valueInDeg = XEP_MathUtils.ToDeg(valueInRad);
            // Math.Round uses round-half-to-even by default. With 2 digits, 57.2958 becomes 57.3.
            var rounded = System.Math.Round(valueInDeg, Digits);
            return rounded;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var valueInDeg = (double) value;
            // The edited degree value is converted back as it is, with no rounding.
            var valueInRad = XEP_MathUtils.ToRad(valueInDeg);
            return valueInRad;
        }

        public int Digits { get; set; }
    }
}
