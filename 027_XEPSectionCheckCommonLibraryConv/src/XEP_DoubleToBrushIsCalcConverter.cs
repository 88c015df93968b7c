/*
 * Multi-binding converter that yields a brush from a number only when a calculation flag allows
 * it. The values array must hold exactly two items, the number and then a bool. A null array,
 * another count, a non-bool second item or a false flag all return NotCalcBrush, which stays null
 * unless assigned. A true flag forwards the number and the other arguments to the
 * OBVOLOR_DoubleToBrushConverter in BrushCon.
 */
using System;
using System.Linq;
using System.Windows.Data;
using PrideLor.Converters;
using PrideLor.Exceptions;
using PrideLor.ResTrans;
using System.Windows.Media;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Teturns brush or <see cref="NotCalcBrush"/> accoirding to is calculatate property, witch bind from xaml.
    /// </summary>
    [ValueConversion(typeof(double), typeof(SolidColorBrush))]
    public class XEP_DoubleToBrushIsCalcConverter : IMultiValueConverter
    {
        public XEP_DoubleToBrushIsCalcConverter()
        {
            // Created here so that a converter declared in XAML without BrushCon still works.
            m_brushCon = new OBVOLOR_DoubleToBrushConverter();
        }

        private OBVOLOR_DoubleToBrushConverter m_brushCon;
        /// <summary>
        /// BrushCon
        /// </summary>
        public OBVOLOR_DoubleToBrushConverter BrushCon
        {
            get { return m_brushCon; }
            set { m_brushCon = value; }
        }

        /// <summary>
        /// Not calculated brush.
        /// </summary>
        public SolidColorBrush NotCalcBrush { get; set; }

        /// <summary>
        /// COnvert
        /// </summary>
        public object Convert(object[] values,
                             Type targetType,
                             object parameter,
                             System.Globalization.CultureInfo culture)
        {
            if (values == null) return NotCalcBrush;
            if (values.Count() != 2) return NotCalcBrush;
            if (!(values[1] is bool)) return NotCalcBrush;
            var isCalc = (bool)values[1];

            if (isCalc)
            {
                // values[0] is passed on unchecked, so its handling is left to the wrapped
                // converter, and a null BrushCon throws here.
                return m_brushCon.Convert(values[0], targetType, parameter, culture);
            }

            return NotCalcBrush;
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
