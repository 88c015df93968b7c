using JalteRex.General.Interface;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Provides method for reading 'Member.emd'
    /// </summary>
    public class XEP_MemberInfoEmdFile : XEP_BaseEmdFile, IXEP_MemberInfoEmdFile
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public XEP_MemberInfoEmdFile() 
            : base("Member")
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns the name of the member.
        /// </summary>
        /// <returns>The name of the member.</returns>
        public string GetMemberName()
        {
            var node = GetElement(DocumentRoot, "Name");
            // Name is required; unlike IsIntegrationMember, a missing element is not handled here.
            return node.GetAttribute("NoNameAttribut").Value;
        }

        /// <summary>
        /// Returns if this member is created via an integration.
        /// </summary>
        /// <returns>If the value is missing, then the default value of false is returned</returns>
        public bool GetIsIntegrationMember()
        {
            // A missing element is the only case mapped to false; a present element must hold the
            // value.
            var node = GetElement(DocumentRoot, "IsIntegrationMember");
            if (node == null)
                return false;
            return node.GetAttribute("NoNameAttribut").GetBoolValue();
        }
        
        #endregion
    }
}
