/*
 * One-way WPF value converter that removes every double-quote character from a string for display;
 * ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Microsoft.Practices.Prism.Events;
using XEP_CheckManager.Events;
using PrideLor.Exceptions;


namespace XEP_CheckManager.Conventors
{
    [ValueConversion(typeof(string), typeof(string))]
    public class XEP_CombiKeyConventor : IValueConverter
    {
        public XEP_CombiKeyConventor()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a string, because the cast accepts null but the Replace call
            // below needs an instance.
            string theValue = (string)value;

            // Replace removes every quote, not only an outer pair, so inner quotes are dropped as
            // well.
            theValue = theValue.Replace("\"", "");

            return theValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not offered; the helper is called with the localized
            // not-implemented message.
            XEP_Exceptions.Throw<NotImplementedException>(ResTrans.Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
