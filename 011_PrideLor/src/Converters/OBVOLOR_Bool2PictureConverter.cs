/*
 * Binding converter that chooses one of two configurable images from a bool. Any value that is not
 * a boxed bool, null included, gets Pict4True, the same as true. Both images are null until set,
 * typically from XAML.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(bool), typeof(BitmapImage))]
    public class OBVOLOR_Bool2PictureConverter : IValueConverter
    {
        public BitmapImage Pict4True { get; set; }
        public BitmapImage Pict4False { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if((value is bool) == false)
                return Pict4True;

            var boolItem = (bool)value;

            if (boolItem)
                return Pict4True;
            return Pict4False;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse conversion is not supported. XEP_Exceptions.Throw is called with
            // NotImplementedException, and the following return is reached only if that call
            // returns.
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
