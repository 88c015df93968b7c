using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using PrideLor.Exceptions;
using XEP_LanguageResources.Res;
using XEP_LanguageResources.ResTrans;

namespace XEP_LanguageResources.Infrastructure
{
    [ValueConversion(typeof(String[]), typeof(String))]
    public class XEP_String2StringConventorMulti : IMultiValueConverter
    {
        #region Fields 

        /// <summary>
        /// A space is appended after every part, including the last, so "a" and "b" give "A b "
        /// with a trailing space.
        /// </summary>
        const String c_space = " ";

        readonly XEP_String2StringConventor m_oneConFirst = new XEP_String2StringConventor();
        /// <summary>
        /// Its ModificationType is never set by this class, so it keeps the enum default
        /// eNoModification and later values are not changed.
        /// </summary>
        readonly XEP_String2StringConventor m_oneConRest = new XEP_String2StringConventor();
        /// <summary>
        /// This one builder is shared by every call, so a single instance must not run Convert on
        /// two threads at once.
        /// </summary>
        readonly 
            StringBuilder m_builder = new StringBuilder();
      
        #endregion

        #region Constructors and Destructors

        /// <summary> Construcotr </summary>
        public XEP_String2StringConventorMulti()
        {
            ModificationType = XEP_eTextModification.eFirstLetterInFirstWordCapital;
        }

        #endregion

        #region Properties

        /// <summary> String representation mode. </summary>
        public XEP_eTextModification ModificationType
        {
            // Reads and writes reach only the converter for the first value.
            get
            {
                return m_oneConFirst.ModificationType;
            }

            set
            {
                m_oneConFirst.ModificationType = value;
            }
        }

        #endregion

        #region Methods

        /// <summary> Convenience method, because the static XAML converter works the same.</summary>
        public static String UppercaseFirst(String s)
        {
            // Null or empty input yields String.Empty, so callers never receive null from this
            // method.
            if (String.IsNullOrEmpty(s))
            {
                return String.Empty;
            }

            char[] a = s.ToCharArray();
            // char.ToUpper without a culture argument uses the current culture, so results can
            // differ between UI languages.
            a[0] = char.ToUpper(a[0]);
            return new String(a);
        }

        /// <summary> Member of IMultiValueConverter. </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // If values is null, Count throws here rather than returning an empty string.
            if (!(values.Count() > 0))
            {
                return String.Empty;
            }

            m_builder.Clear();

            // A value that is not a string appends nothing, but its trailing space is still added.
            m_builder.Append(m_oneConFirst.Convert(values[0], targetType, parameter, culture));
            m_builder.Append(c_space);

            // Every later value goes through the converter for the rest, which leaves it as it is.
            for (Int32 i = 1; i < values.Count(); i++)
            {
                m_builder.Append(m_oneConRest.Convert(values[i], targetType, parameter, culture));
                m_builder.Append(c_space);
            }

            return m_builder.ToString();
        }

        /// <summary> Member of IMultiValueConverter. </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }

        #endregion
    }
}
