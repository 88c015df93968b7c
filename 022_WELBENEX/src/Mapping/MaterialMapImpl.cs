/*
 * Holds the fields that every material mapping shares; subclasses add a name for their
 * application, and MapDbParser reads and writes these fields.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public abstract class MaterialMapImpl
	{
		public MaterialMapImpl()
		{
			m_id = 0 ;
			m_esaCatalogId = 0 ;
		}
		
		/// <summary>
		/// Copies all five common fields, including materialType, which SdnfMaterialMap.copy leaves
		/// untouched.
		/// </summary>
		public MaterialMapImpl( MaterialMapImpl _copy )
		{
			m_id = _copy.m_id;
			m_esaMaterial = _copy.m_esaMaterial;
			m_nationalCode = _copy.m_nationalCode;
			m_esaCatalogId = _copy.m_esaCatalogId ;
			m_materialType = _copy.m_materialType ;
		}

		/// <summary>
		/// Shows the ESA material name, which is null until it is set.
		/// </summary>
		public override string ToString()
		{
		    return m_esaMaterial;
		}

		public uint id
		{
			get { return m_id ; }
			set { m_id = value ; }
		}

		public string esaMaterial
		{
			get { return m_esaMaterial ; }
			set { m_esaMaterial = value ; }
		}

		public string nationalCode
		{
			get { return m_nationalCode ; }
			set { m_nationalCode = value ; }
		}

		public int esaCatalogId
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
		string m_esaMaterial ;
		string m_nationalCode ;
		int    m_esaCatalogId ;
		string m_materialType ;
	}
}
