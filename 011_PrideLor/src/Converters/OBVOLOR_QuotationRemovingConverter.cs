/*
 * Converter that strips one pair of surrounding double quotes for display and adds them back when
 * writing. Convert turns "\"abc\"" into "abc". ConvertBack turns "abc" into "\"abc\"" and leaves
 * already-quoted text unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(string), typeof(string))]
    public class OBVOLOR_QuotationRemovingConverter : IValueConverter
    {
        private const string c_quote = @"""";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringResult = value.ToString();

            if (IsQuoted(stringResult))
            {
                return RemoveQuotes(stringResult);
            }

            return stringResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringResult = value.ToString();

            if (!IsQuoted(stringResult))
            {
                return AddQuotes(stringResult);
            }

            return stringResult;
        }

        private bool IsQuoted(string str)
        {
            // A string counts as quoted only if it is longer than two characters. An empty pair
            // "\"\"" is therefore not stripped by Convert, and ConvertBack wraps it into four
            // quote marks.
            if (str.Length > 2)
            {
                if (str[0].ToString() == c_quote &&
                    str[str.Length - 1].ToString() == c_quote)
                {
                    return true;
                }
            }
 
            return false;
        }

        private string RemoveQuotes(string str)
        {
            // This drops exactly the first and last character. Inner quotes stay, so "\"a\"b\""
            // becomes "a\"b".
            return str.Substring(1, str.Length - 2);
        }

        private string AddQuotes(string str)
        {
            return str = c_quote + str + c_quote;
        }
    }
}
