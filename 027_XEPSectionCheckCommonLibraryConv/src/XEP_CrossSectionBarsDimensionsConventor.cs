using System.Windows.Data;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Converts units and numbers of decimals.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class XEP_CrossSectionBarsDimensionsConventor : PrideLor.Converters.OBVOLOR_Double2StringRatioConverter
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public XEP_CrossSectionBarsDimensionsConventor()
        : base(1 / 1e3)
        {
        }
    }
}
