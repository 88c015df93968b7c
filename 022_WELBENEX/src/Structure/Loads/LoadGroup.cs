using System;
using WELBENEX.Export;

namespace WELBENEX.Structure.Loads {

	// Struct of LoadGroup
	[Serializable]
	public class LoadGroup : IXmlIndex {
		#region public fields
		// default prefix name for loadGroups when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "LG";
		#endregion

		private readonly string m_name;
		private readonly LoadRelation m_relation;
		private readonly LoadGroupType m_type;
		/// <summary>
		/// Left at its default value when the three-argument constructor is used.
		/// </summary>
		private readonly LoadTypeEC1 m_additionType;
		/// <summary>
		/// -1 until the exporter assigns an index through IXmlIndex.
		/// </summary>
		private int m_xmlIndex = -1;

		#region Constructors
		public LoadGroup(String _name, LoadRelation _relation, LoadGroupType _type) {
			m_name = _name;
			m_relation = _relation;
			m_type = _type;
		}

		public LoadGroup(String _name, LoadRelation _relation, LoadGroupType _type, LoadTypeEC1 _additionType) {
			m_name = _name;
			m_relation = _relation;
			m_type = _type;
			m_additionType = _additionType;
		}
		#endregion

		#region Public Fields
		// Get name of the item
		public String name {
			get {
				return m_name;
			}
		}

		// Get the reference of the relation
		public LoadRelation relation {
			get {
				return m_relation;
			}
		}

		// Get the type of load group
		public LoadGroupType type {
			get {
				return m_type;
			}
		}

		// Get the addition type
		public LoadTypeEC1 additionType {
			get {
				return m_additionType;
			}
		}
		#endregion

		#region IXmlIndex Members
		public int index 
		{
			get { return m_xmlIndex; } 
			set { m_xmlIndex = value; }
		}
		#endregion
	}
}
