/*
 * A material mapping for ETABS that adds a name and a type, and counts a plain string holding that
 * name as equal to it.
 */
using System;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Mapping
{
	[Serializable]
	public sealed class EtabsMaterialMap : MaterialMapImpl
	{
		public EtabsMaterialMap()
			: base ()
		{
		}

		/// <summary>
		/// Sets the name and type directly; the common fields keep their defaults.
		/// </summary>
		public EtabsMaterialMap( string _name, string _type )
			: base ()
		{
		    m_name = _name;
		    m_type = _type;
		}

		/// <summary>
		/// Equal to a string that matches etabsName or to this same instance; never equal to another EtabsMaterialMap.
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
			    retVal = object.ReferenceEquals( this, _obj ) ;
			}
			
			return retVal ;
		}
		
		public override int GetHashCode ()
		{
		    // Multiplies the name's hash by HASH_CONST inside unchecked, so an overflow wraps
		    // instead of throwing in a checked build.
		    return unchecked( HASH_CONST * m_name.GetHashCode () ) ;
		}
		
		/// <summary>
		/// Copies only the four inherited descriptive fields; id, etabsName and type of this
		/// instance keep their values.
		/// </summary>
		public void copy ( MaterialMapImpl _src )
		{
			esaMaterial  = _src.esaMaterial ;
		    esaCatalogId = _src.esaCatalogId ;
		    materialType = _src.materialType ;
		    nationalCode = _src.nationalCode ;
		}
		
		public string type
		{
		    get { return m_type ; }
		    set { m_type = value ; }
		}
		public string etabsName
		{
			get { return m_name ; }
			set { m_name = value; }
		}

		private string m_type = "" ;
		private string m_name = "";
		private int HASH_CONST = 9537 ;
	}
}
