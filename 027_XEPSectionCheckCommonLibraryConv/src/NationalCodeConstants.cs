using System;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Identifiers of national codes.
    /// </summary>
    public static class NationalCodeConstants
    {
        /// <summary>
        /// SIA code
        /// </summary>
        public static Guid CodeSIA = new Guid("CCEB9512-0B25-11d6-AA9A-0050FC1D5C09");

        /// <summary>
        /// EC code
        /// </summary>
        public static Guid CodeEcNew = new Guid("ECD1DF65-B6A7-43A2-8475-CAE26C444963");
    }
}
