/*
 * WPF double-to-string converter that passes the ratio 1 * 1e-3, which is 0.001, to its ratio
 * converter base, the same ratio as XEP_BarPositionConventor.
 */
using System.Windows.Data;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Point position var conversion
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_ShapePointConventor : PrideLor.Converters.OBVOLOR_Double2StringRatioConverter
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public XEP_ShapePointConventor()
            : base(1 * 1e-3)
        {
            // "F0" means fixed-point with no decimals.
            Precision = "F0";
        }
    }
}
