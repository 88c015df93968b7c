/*
 * A material mapping for SDNF that adds a name and, like EtabsMaterialMap, counts a string with
 * that name as equal to it.
 */
using System;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Mapping
{
	[Serializable]
	public sealed class SdnfMaterialMap : MaterialMapImpl
	{
		string m_name = "" ;

		public SdnfMaterialMap()
			: base ()
		{
		}

		public SdnfMaterialMap( MaterialMapImpl _copy )
			: base (_copy)
		{
		}

		public SdnfMaterialMap( string _name )
			: base ()
		{
			m_name = _name ;
		}

		/// <summary>
		/// A string argument is compared with sdnfName; anything else, even another instance with
		/// the same name, is equal only if it is this object.
		/// </summary>
		public override bool Equals( object _obj )
		{
			bool retVal = false ;
		
			string toComapre = _obj as string ;
			if ( toComapre != null )
			{
			    retVal = (toComapre == m_name) ;
			}
			else
			{
			    retVal = ReferenceEquals( this, _obj ) ;
			}
			
			return retVal ;
		}
		
		public override int GetHashCode ()
		{
		    return m_name.GetHashCode () ;
		}
		
		/// <summary>
		/// Requires an SdnfMaterialMap and copies the ESA material, catalog id, national code and
		/// name; id and materialType keep their values.
		/// </summary>
		public void copy ( MaterialMapImpl _src )
		{
			DBCCond.Require (_src is SdnfMaterialMap, "Invalid runtime class") ;
			
		    esaMaterial  = _src.esaMaterial ;
		    esaCatalogId = _src.esaCatalogId ;
		    nationalCode = _src.nationalCode ;
			
		    m_name  = (_src as SdnfMaterialMap).m_name ;
		}

		public string sdnfName
		{
			get { return m_name ; }
			set { m_name = value ; }
		}
	}
}
