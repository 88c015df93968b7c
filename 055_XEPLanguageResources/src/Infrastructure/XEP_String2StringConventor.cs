using System;
using System.Windows;
using System.Windows.Data;
using PrideLor.Exceptions;
using XEP_LanguageResources.ResTrans;
using XEP_LanguageResources.Res;
using XEP_LanguageResources.Implementation;
using XEP_LanguageResources.Interfaces;
using System.Windows.Markup;
using System.Globalization;

namespace XEP_LanguageResources.Infrastructure
{
    /// <summary> IValueConverter string to string. Necessary to apply a conventor for string in xaml. </summary>
    [ValueConversion(typeof(String), typeof(String))]
    public class XEP_String2StringConventor : IValueConverter
    {
            /// <summary>
            /// How Convert changes the text; the default eNoModification leaves it as it is.
            /// </summary>
            public XEP_eTextModification ModificationType { get; set; }

            public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Non-string input, including a boxed number, becomes null here and is not
                // converted to text.
                String s = value as String;

                if (s == null)
                {
                    return null;
                }

                // eNoModification gives the text as it is. The other modes raise only the first
                // character, the last one after lowering the rest; an empty string comes back as
                // String.Empty.
                switch (ModificationType)
                {
                    case XEP_eTextModification.eNoModification:
                        return s;
                    case XEP_eTextModification.eFirstLetterInFirstWordCapitalRestLower:
                        return XEP_String2StringConventorMulti.UppercaseFirst(s.ToLower());
                    default:
                        return XEP_String2StringConventorMulti.UppercaseFirst(s);
                }
            }

    
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
                return null;
            }

    }
}
