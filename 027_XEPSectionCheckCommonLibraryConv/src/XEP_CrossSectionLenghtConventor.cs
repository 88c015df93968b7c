namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Converts units and numbers of decimals.
    /// </summary>
    public class XEP_CrossSectionLenghtConventor : PrideLor.Converters.OBVOLOR_Double2StringRatioConverter
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public XEP_CrossSectionLenghtConventor()
        : base(1e-3)
        {
            // F0 shows whole numbers only; the base receives a ratio of 1e-3.
            Precision = "F0";
        }
    }
}
