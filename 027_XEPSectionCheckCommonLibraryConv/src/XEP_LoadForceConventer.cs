using System.Windows.Data;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Converts units and numbers of decimals.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_LoadForceConventer : PrideLor.Converters.OBVOLOR_Double2StringRatioConverter
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public XEP_LoadForceConventer()
            : base(1e3)
        {
            // F2 keeps two decimals, e.g. 1.234 becomes "1.23"; the base receives a ratio of 1e3.
            Precision = "F2";
        }
    }
}
