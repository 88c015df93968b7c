/*
 * Converter that maps a double to one of five labels by comparing it against ascending upper
 * bounds, 0.2 to 1.0 by default. The ranges are checked in order, and the first one whose bound,
 * plus a small tolerance, is not exceeded wins. So the stops must be set in increasing order.
 * Values below the first stop, negatives included, get Range1.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(double), typeof(string))]
    public class OBVOLOR_Double2StringRangeConverter : IValueConverter
    {
        public double RangeStop1 { private get; set; }
        public double RangeStop2 { private get; set; }
        public double RangeStop3 { private get; set; }
        public double RangeStop4 { private get; set; }
        public double RangeStop5 { private get; set; }

        public string Range1 { get; set; }
        public string Range2 { get; set; }
        public string Range3 { get; set; }
        public string Range4 { get; set; }
        public string Range5 { get; set; }
        /// <summary>
        /// Error is not set in the constructor, so it stays null unless assigned.
        /// </summary>
        public string Error { get; set; }

        public OBVOLOR_Double2StringRangeConverter()
        {
            RangeStop1 = 0.2;
            RangeStop2 = 0.4;
            RangeStop3 = 0.6;
            RangeStop4 = 0.8;
            RangeStop5 = 1.0;

            Range1 = string.Empty;
            Range2 = string.Empty;
            Range3 = string.Empty;
            Range4 = string.Empty;
            Range5 = string.Empty;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Every bound is widened by 0.001. For example, 0.2005 gives Range1 because it is at
            // most 0.201, and 0.25 gives Range2.
            const double epsilon = 1E-3;
            var item = (double)value;
            if (item <= RangeStop1 + epsilon)
                return Range1;

            if (item <= RangeStop2 + epsilon)
                return Range2;

            if (item <= RangeStop3 + epsilon)
                return Range3;

            if (item <= RangeStop4 + epsilon)
                return Range4;

            if (item <= RangeStop5 + epsilon)
                return Range5;

            // This is reached by values above RangeStop5 + 0.001, such as 1.5, and by NaN, because
            // every comparison with NaN is false.
            return Error;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
