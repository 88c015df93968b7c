/*
 * Holds the fields that every cross-section mapping shares, while subclasses add a name for their
 * own application. Parsers fill and write these fields, and the copy constructor carries them into
 * another subclass.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public abstract class CrossSectionMapImpl
	{
		/// <summary>
		/// Only the two numbers are set to zero here; the strings start null.
		/// </summary>
		public CrossSectionMapImpl()
		{
			m_id = 0 ;
			m_esaCatalogItem = 0 ;
		}
		
		/// <summary>
		/// Copies all five common fields, so building a TeklaCrossSection from an EtabsCrossSection
		/// keeps the id and ESA data but not the ETABS name.
		/// </summary>
		public CrossSectionMapImpl( CrossSectionMapImpl _copy )
		{
			m_id = _copy.m_id;
			m_esaCatalogItem = _copy.m_esaCatalogItem ;
			m_esaSectionName = _copy.m_esaSectionName ;
			m_esaCatalogId   = _copy.m_esaCatalogId ;
			m_materialType   = _copy.m_materialType ;
		}

		public uint id
		{
			get { return m_id ; }
			set { m_id = value ; }
		}

		public string esaSectionName
		{
			get { return m_esaSectionName ; }
			set { m_esaSectionName = value ; }
		}

		public int esaCatalogItem
		{
			get { return m_esaCatalogItem ; }
			set { m_esaCatalogItem = value ; }
		}

		/// <summary>
		/// Holds the text of the EsaCatalogName element, while esaCatalogItem holds the numeric
		/// EsaCatalogId element.
		/// </summary>
		public string esaCatalogId
		{
			get { return m_esaCatalogId ; }
			set { m_esaCatalogId = value ; }
		}

		public string materialType
		{
			get { return m_materialType ; }
			set { m_materialType = value ; }
		}

		uint m_id ;
		string m_esaSectionName ;
		string m_esaCatalogId ;
		int	   m_esaCatalogItem ;
		string m_materialType ;
	}
}
