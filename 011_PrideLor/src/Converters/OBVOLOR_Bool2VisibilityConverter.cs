/*
 * Binding converter from bool to Visibility with configurable results, by default Visible for true
 * and Collapsed for false. The two visibility properties have private getters, so they can be set
 * from outside but only read inside. Derived converters set them in their own constructors.
 * Unboxing a non-bool value throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.Converters
{
    #region Bool2VisibilityConverter
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class OBVOLOR_Bool2VisibilityConverter : IValueConverter
    {
        public OBVOLOR_Bool2VisibilityConverter()
        {
            VisibilityType4True = Visibility.Visible;
            VisibilityType4False = Visibility.Collapsed;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boolItem = (bool)value;

            if (boolItem)
                return VisibilityType4True;

            return VisibilityType4False;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; ConvertBack reports NotSupportedException
            // through XEP_Exceptions.Throw.
            XEP_Exceptions.Throw<NotSupportedException>(Language.NOT_SUPPORTED_EXCEPTION);
            return null;
        }

        public Visibility VisibilityType4True { private get; set; }

        public Visibility VisibilityType4False { private get; set; }
    }
    #endregion
}
