/*
 * Holds an immutable reference to one structure member: the guid of the container it belongs to, a
 * type string, the member's index and its name. The values are set once in a constructor and read
 * back through getter-only properties. Callers either pass all four values, with the guid as text
 * or as a Guid, or pass a Beam, Slab, SubRegion, Opening, InternalEdge or Node. From that element
 * the constructor copies the index and name, and pairs them with that kind's fixed container guid
 * and type string.
 */
using System;
using WELBENEX.Structure;
using WELBENEX.Structure.AddData;

namespace WELBENEX.Export
{
	/// <summary>
	/// referencia na prvok konstrukcie - guid kontajnera, typ, index a meno prvku
	/// </summary>
	internal class CommonRef
	{
		/// <summary>
		/// guid kontajnera prvku
		/// </summary>
		private readonly Guid m_guid;

		/// <summary>
		/// Type string; each element constructor sets a fixed value per kind, for example
		/// EP_DSG_Elements.EP_Beam.1 for a beam.
		/// </summary>
		private readonly string m_type;

		/// <summary>
		/// Member index, copied from the element's index field when built from an element.
		/// </summary>
		private readonly int m_memberId;

		/// <summary>
		/// meno prvku
		/// </summary>
		private readonly string m_name;

		public CommonRef(string _guid, string _type, int _memberId, string _name)
		{
			// new Guid(string) throws on null or on text not in a guid format, so this constructor
			// fails before the object exists.
			m_guid = new Guid(_guid);
			m_type = _type;
			m_memberId = _memberId;
			m_name = _name;
		}

		public CommonRef(Guid _guid, string _type, int _memberId, string _name)
		{
			m_guid = _guid;
			m_type = _type;
			m_memberId = _memberId;
			m_name = _name;
		}

		/// <summary>
		/// Beams get the beam container guid, while each other element kind gets its own container
		/// constant below.
		/// </summary>
		public CommonRef(Beam _beam)
		{
			m_guid = TortetraSymbolsDef.CONTAINER_BEAM;
			m_type = "EP_DSG_Elements.EP_Beam.1";
			m_memberId = _beam.index;
			m_name = _beam.name;
		}

		public CommonRef(Slab _slab)
		{
			m_guid = TortetraSymbolsDef.CONTAINER_SURFACE;
			m_type = "EP_DSG_Elements.EP_Plane.1";
			m_memberId = _slab.index;
			m_name = _slab.name;
		}

		public CommonRef(SubRegion _subRegion)
		{
			m_guid = TortetraSymbolsDef.CONTAINER_SUBREGION;
			m_type = "EP_DSG_Elements.EP_SubSlab.1";
			m_memberId = _subRegion.index;
			m_name = _subRegion.name;
		}

		public CommonRef(Opening _opening)
		{
			m_guid = TortetraSymbolsDef.CONTAINER_OPENING;
			m_type = "EP_DSG_Elements.EP_OpenSlab.1";
			m_memberId = _opening.index;
			m_name = _opening.name;
		}

		public CommonRef(InternalEdge _internalEdge)
		{
			m_guid = TortetraSymbolsDef.CONTAINER_INTERNALEDGE;
			m_type = "EP_DSG_Elements.EP_SlabInternalEdge.1";
			m_memberId = _internalEdge.index;
			m_name = _internalEdge.name;
		}

		public CommonRef(Node _node)
		{
			m_guid = TortetraSymbolsDef.CONTAINER_NODE;
			m_type = "EP_DSG_Elements.EP_StructNode.1";
			m_memberId = _node.index;
			m_name = _node.name;
		}

		/// <summary>
		/// guid kontajnera prvku
		/// </summary>
		public Guid guid
		{
			get { return m_guid; }
		}

		/// <summary>
		/// typ prvku
		/// </summary>
		public string type
		{
			get { return m_type; }
		}

		/// <summary>
		/// index prvku
		/// </summary>
		public int memberId
		{
			get { return m_memberId; }
		}

		/// <summary>
		/// meno prvku
		/// </summary>
		public string name
		{
			get { return m_name; }
		}
	}
}
