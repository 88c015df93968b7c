/*
 * Holds an immutable scaffold attribute made of a name, a reference kind, a component id and a
 * group. All four are fixed by the constructor, which checks the name and the id, and the
 * properties only read them back.
 */
#region Using Directives
using System;
using WELBENEX.Tools.DBC;

#endregion
namespace WELBENEX.Structure
{
    #region Scaffold temps files common definitions
    [Serializable]
    public class ScaffoldTempAttribute
    {
        #region Enums
        /// <summary>
        /// Numbering starts at 1, so the nine groups map to 1 through 9 and 0 is not a member; the
        /// values fit the byte base type.
        /// </summary>
        public enum GroupType : byte
        {
            STANDARD_GROUP_ATTR = 1,
            LEDGER_GROUP_ATTR,
            TRANSOM_GROUP_ATTR,
            GUARDS_GROUP_ATTR,
            PLATFORM_GROUP_ATTR,
            BRACING_GROUP_ATTR,
            BRIDGE_GROUP_ATTR,
            CONSOLE_GROUP_ATTR,
            HFRAME_GROUP_ATTR
        }
        public enum RefType : byte
        {
            Beam
        }
        #endregion
        #region Fields
        private readonly string m_name;
        /// <summary>
        /// These field defaults are overwritten by every constructor call.
        /// </summary>
        private readonly int m_componentId = -1;
        private readonly GroupType m_groupType = GroupType.STANDARD_GROUP_ATTR;
        private readonly RefType m_referenceType;
        #endregion
        #region Constructors
        public ScaffoldTempAttribute(string _name, RefType _ref,int _compId,GroupType _groupType)
        {
            DBCCond.Require((!Object.ReferenceEquals(_name, null)) && (_name.Length > 0), "Invalid name");
            // Only -1 is rejected; 0 and other negative ids pass.
            DBCCond.Require(_compId != -1, "Invalid component id");
            m_name = _name;
            m_referenceType = _ref;
            m_componentId = _compId;
            m_groupType = _groupType;
        }
        #endregion
        #region Properties
        public string name
        {
            get
            {
                return m_name;
            }
        }
        public RefType type
        {
            get
            {
                return m_referenceType;
            }
        }
        public int componentId
        {
            get
            {
                return m_componentId;
            }
        }
        public GroupType groupType
        {
            get
            {
                return m_groupType;
            }
        }
        #endregion
    }
    #endregion
}
