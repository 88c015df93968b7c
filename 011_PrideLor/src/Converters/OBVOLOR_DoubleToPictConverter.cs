/*
 * Converter that picks one of five images for a double, testing ascending stops in order with
 * IsLessOrEqual and Precision. The first stop that passes selects its image, and values past
 * RangeStop5 get ErrorPict. All images are null until assigned, typically from XAML. There is no
 * NaN branch and no exception handling: a non-double value throws on unboxing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using PrideLor.Exceptions;
using PrideLor.Math;
using PrideLor.ResTrans;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(double), typeof(BitmapImage))]
    public class OBVOLOR_DoubleToPictConverter : IValueConverter
    {
        public double Precision { private get; set; }
        public double RangeStop1 { private get; set; }
        public double RangeStop2 { private get; set; }
        public double RangeStop3 { private get; set; }
        public double RangeStop4 { private get; set; }
        public double RangeStop5 { private get; set; }
        public BitmapImage RangePict1 { get; set; }
        public BitmapImage RangePict2 { get; set; }
        public BitmapImage RangePict3 { get; set; }
        public BitmapImage RangePict4 { get; set; }
        public BitmapImage RangePict5 { get; set; }
        public BitmapImage ErrorPict { get; set; }
        /// <summary>
        /// Only the stops and Precision get defaults here; the images do not.
        /// </summary>
        public OBVOLOR_DoubleToPictConverter()
        {
            Precision = 0.0001;
            RangeStop1 = 0.2;
            RangeStop2 = 0.4;
            RangeStop3 = 0.6;
            RangeStop4 = 0.8;
            RangeStop5 = 1.0;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (double) value;
            // For example, 0.5 fails the first two tests and passes the RangeStop3 test, giving
            // RangePict3.
            if (val.IsLessOrEqual(RangeStop1, Precision))
                return RangePict1;

            if (val.IsLessOrEqual(RangeStop2, Precision))
                return RangePict2;

            if (val.IsLessOrEqual(RangeStop3, Precision))
                return RangePict3;

            if (val.IsLessOrEqual(RangeStop4, Precision))
                return RangePict4;

            if (val.IsLessOrEqual(RangeStop5, Precision))
                return RangePict5;

            return ErrorPict;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse conversion is not supported and is reported through XEP_Exceptions.Throw.
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
