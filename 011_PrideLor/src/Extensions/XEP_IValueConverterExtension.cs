/*
 * Shorthand for value converters: it passes null for target type, parameter and culture and casts
 * the result to T, which throws if the result is not a T.
 */
using System;
using System.Windows.Data;

namespace PrideLor.Extensions
{
    public static class XEP_IValueConverterExtension
    {
        public static T ConvertEasy<T>(this IValueConverter conventor, object value)
        {
            return (T)conventor.Convert(value, null, null, null);
        }

        public static T ConvertBackEasy<T>(this IValueConverter conventor, object value)
        {
            return (T)conventor.ConvertBack(value, null, null, null);
        }
    }
}
