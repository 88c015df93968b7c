namespace GalnoNo.Infrastructure
{
    /// <summary>
    /// Strings that are placed for default values
    /// </summary>
    public static class XEP_BaseValues
    {
        /// <summary>
        /// Fallback values when an attribute is absent: -1 for numbers and an empty string for
        /// text.
        /// </summary>
        public const string c_xmlBaseStringValue = "";

        public const double c_xmlBaseDoubleValue = -1;

        public const int c_xmlBaseIntValue = -1;
    }
}
