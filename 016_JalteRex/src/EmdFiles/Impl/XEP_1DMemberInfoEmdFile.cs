using JalteRex.General.Interface;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Provides functionalities to read member information for 1D members from Member.emd file
    /// </summary>
    class XEP_1DMemberInfoEmdFile : XEP_BaseEmdFile, IXEP_1DMemberInfoEmdFile
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public XEP_1DMemberInfoEmdFile()
            :base("Member")
        {
        }

        /// <summary>
        /// Returns member length
        /// </summary>
        /// <returns>Member length</returns>
        public double GetMemberLength()
        {
            // Length is required, and the value is read from the NoNameAttribut attribute.
            var node = GetElement(DocumentRoot, "Length");
            return node.GetAttribute("NoNameAttribut").GetDoubleValue();
        }

        /// <summary>
        /// Returns if the member has a constant cross-section along its length. 
        /// </summary>
        /// <returns>true if the member has a constant cross-section.</returns>
        public bool IsPrismatic()
        {
            // There is no default value, so the IsPrismatic element must be present in Member.emd.
            var node = GetElement(DocumentRoot, "IsPrismatic");
            return node.GetAttribute("NoNameAttribut").GetBoolValue();
        }
    }
}
