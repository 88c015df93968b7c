/*
 * Converter that colours a double by range. NaN gets ErorrBrush first. Then five ascending stops
 * are tested in order with IsLessOrEqual, using Precision as the third argument. The first brush
 * whose stop passes is returned, and anything past the last stop gets ErorrBrush. The default
 * brushes are parsed from hex strings and can be replaced through their setters. Unlike the
 * picture converter, any exception during conversion also yields ErorrBrush, so bad input never
 * reaches the binding as an error.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using PrideLor.Exceptions;
using PrideLor.Math;
using PrideLor.ResTrans;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(double), typeof(SolidColorBrush))]   
    public class OBVOLOR_DoubleToBrushConverter : IValueConverter
    {
        public double Precision { private get; set; }
        public double RangeStop1 { private get; set; }
        public double RangeStop2 { private get; set; }
        public double RangeStop3 { private get; set; }
        public double RangeStop4 { private get; set; }
        public double RangeStop5 { private get; set; }

        public SolidColorBrush RangeBrush1 { get; set; }
        public SolidColorBrush RangeBrush2 { get; set; }
        public SolidColorBrush RangeBrush3 { get; set; }
        public SolidColorBrush RangeBrush4 { get; set; }
        public SolidColorBrush RangeBrush5 { get; set; }

        public SolidColorBrush ErorrBrush { get; set; }

        public OBVOLOR_DoubleToBrushConverter()
        {
            // The stops must stay in ascending order, because the checks below stop at the first
            // match.
            Precision = 0.0001;
            RangeStop1 = 0.2;
            RangeStop2 = 0.4;
            RangeStop3 = 0.6;
            RangeStop4 = 0.8;
            RangeStop5 = 1.0;

            var converter = new BrushConverter();
            RangeBrush1 = (SolidColorBrush)converter.ConvertFromString("#8FBC8F");
            RangeBrush2 = (SolidColorBrush)converter.ConvertFromString("#32CD32");
            RangeBrush3 = (SolidColorBrush)converter.ConvertFromString("#FF0FAA0F");
            RangeBrush4 = (SolidColorBrush)converter.ConvertFromString("#FF0D8A0D");
            RangeBrush5 = (SolidColorBrush)converter.ConvertFromString("#FF045F04");
            ErorrBrush = (SolidColorBrush) converter.ConvertFromString("#FFD83A06");
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var val = (double)value;

                // NaN is handled before the range tests so that it always gets ErorrBrush,
                // whatever IsLessOrEqual does with NaN.
                if (double.IsNaN(val))
                    return ErorrBrush;

                // With the default stops, 0.3 fails the first test and passes the second, giving
                // RangeBrush2.
                if (val.IsLessOrEqual(RangeStop1, Precision))
                    return RangeBrush1;

                if (val.IsLessOrEqual(RangeStop2, Precision))
                    return RangeBrush2;

                if (val.IsLessOrEqual(RangeStop3, Precision))
                    return RangeBrush3;

                if (val.IsLessOrEqual(RangeStop4, Precision))
                    return RangeBrush4;

                if (val.IsLessOrEqual(RangeStop5, Precision))
                    return RangeBrush5;

                // This is the result for values above RangeStop5 by more than IsLessOrEqual
                // accepts.
                return ErorrBrush;
            }
            catch (Exception)
            {   
                // A null value or a boxed non-double makes the unboxing throw, and it ends up here
                // with ErorrBrush.
                return ErorrBrush;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
