/*
 * WPF converter from a double to a string that passes the ratio 1/1e3, which is 0.001, to its
 * ratio converter base.
 */
using System.Windows.Data;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Bar position var conversion
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_BarPositionConventor : PrideLor.Converters.OBVOLOR_Double2StringRatioConverter
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public XEP_BarPositionConventor()
            : base(1 / 1e3)
        {
            // "F0" is the .NET fixed-point format specifier with zero decimal places.
            Precision = "F0";
        }
    }
}
