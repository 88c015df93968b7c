using System.Windows.Data;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Converts units and numbers of decimals.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_LoadMomentConventer : PrideLor.Converters.OBVOLOR_Double2StringRatioConverter
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public XEP_LoadMomentConventer()
            : base(1e3)
        {
            // F2 keeps two decimals; this uses the same 1e3 ratio as the force converter.
            Precision = "F2";
        }
    }
}
