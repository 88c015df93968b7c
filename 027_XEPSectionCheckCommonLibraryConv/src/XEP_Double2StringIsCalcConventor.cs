/*
 * Multi-binding converter that shows a formatted number only when a calculation flag is set. It
 * expects exactly two bound values, the number first and a bool flag second. Any other shape, a
 * non-bool flag or a false flag yields NotCalc, which is null until it is set. A true flag hands
 * the number to an OBVOLOR_Double2StringRangeConverter, which can be replaced through ConHelp.
 */
using System;
using System.Linq;
using System.Windows.Data;
using PrideLor.Converters;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Teturns string or <see cref="NotCalc"/> accoirding to is calculatate property, witch bind from xaml.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_Double2StringIsCalcConventor : IMultiValueConverter
    {
        public XEP_Double2StringIsCalcConventor()
        {
            // Creates a default helper, so Convert works even when XAML never assigns ConHelp.
            m_conHelp = new OBVOLOR_Double2StringRangeConverter();
        }

        private OBVOLOR_Double2StringRangeConverter m_conHelp;
        /// <summary>
        /// ConHelp
        /// </summary>
        public OBVOLOR_Double2StringRangeConverter ConHelp
        {
            get { return m_conHelp; }
            // Assigning null here makes Convert throw NullReferenceException once the flag is
            // true.
            set { m_conHelp = value; }
        }

        /// <summary>
        /// Not calculated value
        /// </summary>
        public string NotCalc { get; set; }

        /// <summary>
        /// COnvert
        /// </summary>
        public object Convert(object[] values,
                             Type targetType,
                             object parameter,
                             System.Globalization.CultureInfo culture)
        {
            if (values == null) return NotCalc;
            if (values.Count() != 2) return NotCalc;
            // An unresolved binding such as DependencyProperty.UnsetValue is not a bool, so it
            // gives NotCalc.
            if (!(values[1] is bool)) return NotCalc;
            var isCalc = (bool)values[1];

            if (isCalc)
            {
                return m_conHelp.Convert(values[0], targetType, parameter, culture);
            }

            return NotCalc;
        }
        /// <summary>
        /// ConvertBack
        /// </summary>
        public object[] ConvertBack(object value,
                                Type[] targetTypes,
                                object parameter,
                                System.Globalization.CultureInfo culture)
        {
            XEP_Exceptions.Throw<NotSupportedException>(Language.NOT_SUPPORTED_EXCEPTION);
            return null;
        }
    }
}
