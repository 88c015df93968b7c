/*
 * Multi-binding converter that picks a picture for a number, gated by a calculation flag. It
 * requires exactly two bound values, the number and then a bool. Missing, extra or non-bool input,
 * or a false flag, returns NotCalcPict, a BitmapImage that is null until set. Only a true flag
 * reaches the OBVOLOR_DoubleToPictConverter held in PictCon, which receives the number with the
 * original targetType, parameter and culture.
 */
using System;
using System.Linq;
using System.Windows.Data;
using PrideLor.Converters;
using PrideLor.Exceptions;
using PrideLor.ResTrans;
using System.Windows.Media.Imaging;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Teturns Picture or <see cref="NotCalcPict"/> accoirding to is calculatate property, witch bind from xaml.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_DoubleToPictIsCalcConverter : IMultiValueConverter
    {
        public XEP_DoubleToPictIsCalcConverter()
        {
            // Creates a default picture converter, so PictCon need not be set from XAML.
            m_pictCon = new OBVOLOR_DoubleToPictConverter();
        }

        private OBVOLOR_DoubleToPictConverter m_pictCon;
        /// <summary>
        /// PictCon
        /// </summary>
        public OBVOLOR_DoubleToPictConverter PictCon
        {
            get { return m_pictCon; }
            set { m_pictCon = value; }
        }

        /// <summary>
        /// Not calculated Picture.
        /// </summary>
        public BitmapImage NotCalcPict { get; set; }

        /// <summary>
        /// COnvert
        /// </summary>
        public object Convert(object[] values,
                             Type targetType,
                             object parameter,
                             System.Globalization.CultureInfo culture)
        {
            if (values == null) return NotCalcPict;
            if (values.Count() != 2) return NotCalcPict;
            // WPF's DependencyProperty.UnsetValue for a flag that is still unresolved fails this
            // test, so NotCalcPict is shown.
            if (!(values[1] is bool)) return NotCalcPict;
            var isCalc = (bool)values[1];

            if (isCalc)
            {
                return m_pictCon.Convert(values[0], targetType, parameter, culture);
            }

            return NotCalcPict;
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
