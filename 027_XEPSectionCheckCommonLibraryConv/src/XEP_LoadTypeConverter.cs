/*
 * Labels an integer id for WPF display. The id -1, the load case id also used by
 * XEP_CombiTypeConventor, becomes the localized LOAD_CASE text, and every other value becomes
 * COMBINATION.
 */
using System;
using System.Windows.Data;
using PrideLor.Exceptions;
using XEP_SectionCheckCommonLibrary.ResTrans;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Convert load case type
    /// </summary>
    [ValueConversion(typeof(System.Int32), typeof(System.String))]
    public class XEP_LoadTypeConverter:IValueConverter
    {
        /// <summary>
        /// Coonvert
        /// </summary>
        /// <returns></returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs a boxed int, so null or another boxed type throws before any label is chosen.
            int tmpType = (int)value;
            // This is the default for every id except -1, so ids such as 0 or 7 also read as
            // combinations.
            string typeStr = Language.COMBINATION;

            switch (tmpType)
            {
                case -1:
                    typeStr = Language.LOAD_CASE;
                    break;
                default:
                    break;
            }
          
             return typeStr;
        }

        /// <summary>
        /// Convert back
        /// </summary>
        /// <returns></returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
