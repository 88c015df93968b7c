using PrideLor.Exceptions;
using System;
using System.Globalization;
using System.Windows.Data;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Convert units to string.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class XEP_LoadForceUnitConventer : IValueConverter
    {
        #region Public methods

        /// <summary>
        /// Convert display to kN
        /// </summary>
        /// <param name="value">DDesign situtation</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">IFormat provider</param>
        /// <returns>String</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value concatenates to just " [kN]", while a non-string value makes this cast
            // throw.
            var valueStr = (string)value;
            // The unit is appended as is, without scaling or formatting the number.
            valueStr += " [kN]";

            return valueStr;
        }

        /// <summary>
        /// Back coinvert
        /// </summary>
        /// <returns></returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way converter.
            return XEP_Exceptions.Throw<NotImplementedException>(string.Empty);
        }
        #endregion
    }
}
