/*
 * Converter that shows non-negative doubles, zero included, and hides negative ones with Hidden,
 * which keeps their layout space. NaN compares false and so is Hidden. ConvertBack reports
 * NotImplementedException through XEP_Exceptions.Throw.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PrideLor.Converters
{
    #region Double2VisibilityConverter
    [ValueConversion(typeof(double), typeof(Visibility))]
    public class OBVOLOR_Double2VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((double)value) >= 0 ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Exceptions.XEP_Exceptions.Throw<NotImplementedException>(ResTrans.Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    #endregion
    }
}
