using System;
using System.Windows.Data;
using PrideLor.Exceptions;
using XEP_SectionCheckCommonLibrary.ResTrans;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Convert. on prevadi cislo na odpovidajici text
    /// Used to convert int to string.
    /// </summary>
    [ValueConversion(typeof(System.Int32), typeof(System.String))]
    public class XEP_LimitStateConverter : IValueConverter
    {
        /// <summary>
        /// Invalid value
        /// </summary>
        public const int c_invalid = -1;

        /// <summary>
        /// Invalid value
        /// </summary>
        public const string c_invalidStr = "-";

        /// <summary>
        /// Ultimate limit state
        /// </summary>
        public const string c_uls = "ULS";

        /// <summary>
        /// Serviceability limit state
        /// </summary>
        public const string c_sls = "SLS";

        /// <summary>
        /// Ultimate limit state and Serviceability limit state
        /// </summary>
        public const string c_ulsAndSls = "ULS+SLS";

        /// <summary>
        /// Ultimate limit state
        /// </summary>
        public const int c_limitStateUltimate = 1;
        /// <summary>
        /// Serviceability limit state
        /// </summary>
        public const int c_limitStateServiceability = 2;

        /// <summary>
        /// Convert
        /// </summary>
        /// <returns></returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-int value makes this cast throw.
            int tmpID = (int)value;

            string tmpStr = c_uls;
            // Only 1, 2 and their combination 3 give a limit state name; -1 and every other id give "-",
            // so the initial "ULS" is always overwritten.
            switch (tmpID)
            {
                case c_limitStateUltimate:
                    tmpStr = c_uls;
                    break;
                case c_limitStateServiceability:
                    tmpStr = c_sls;
                    break;
                case c_limitStateUltimate | c_limitStateServiceability:
                    tmpStr = c_ulsAndSls;
                    break;

                default:
                    tmpStr = c_invalidStr;
                    break;
            }

            return tmpStr;
        }
        /// <summary>
        /// Convert back
        /// </summary>
        /// <returns></returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way converter; writing back from the UI throws.
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
