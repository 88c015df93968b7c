using System.Windows.Data;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Converts units and numbers of decimals.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_CrossSectionBarsAreaConventor : PrideLor.Converters.OBVOLOR_Double2StringRatioConverter
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public XEP_CrossSectionBarsAreaConventor()
            : base(1 * 1e-6)
        {
            // F0 shows whole numbers only; the base receives a ratio of 1e-6.
            Precision = "F0";
        }
    }
}
