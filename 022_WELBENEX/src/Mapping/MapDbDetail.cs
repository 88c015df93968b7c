/*
 * Carries the header of a mapping database: id, name, version, master or user type, and the source
 * application with its two version numbers. Setting application also derives appType, which has no
 * setter of its own.
 */
using System;

namespace WELBENEX.Mapping
{
	[Serializable]
	public class MapDbDetail
	{
		/// <summary>
		/// The defaults describe a user database with no known application, so appType is set
		/// directly to EMPTY to match the empty application.
		/// </summary>
		public MapDbDetail()
		{
			m_id				= 1;
			m_name				= "Default";
			m_version			= 1;
			m_type				= MappingDbType.USER;
			m_appType			= MappingDbAppType.EMPTY;
			m_application		= "";
			m_appMinorVersion	= 1.0;
			m_appMajorVersion	= 1.0;
		}

		public MapDbDetail( uint _id, string _name, uint _version, MappingDbType _type,
			string _application, double _appMinorVersion, double _appMajorVersion )
		{
			m_id				= _id;
			m_name				= _name;
			m_version			= _version;
			m_type				= _type;
			// Goes through the property rather than the field so that appType is derived from the
			// application text.
			application			= _application;
			m_appMinorVersion	= _appMinorVersion;
			m_appMajorVersion	= _appMajorVersion;
		}

		public uint id
		{
			get { return m_id ; }
			set { m_id = value ; }
		}

		public string name
		{
			get{ return m_name ; }
			set { m_name = value ; }
		}

		public uint version
		{
			get { return m_version ; }
			set { m_version = value ; }
		}

		public MappingDbType type
		{
			get { return m_type ; }
			set { m_type = value ; }
		}

		public string application
		{
			get { return m_application ; }
			set
			{
				// Matching is exact and case-sensitive: "ETABS" gives ETABS, but "etabs", null or
				// any other text gives EMPTY.
				if ( value == "Tekla Structures" )
				{
				    m_appType = MappingDbAppType.TEKLA ;
				}
				else if (value == "ETABS")
				{
				    m_appType = MappingDbAppType.ETABS ;
				}
				else if (value == "SDNF")
				{
				    m_appType = MappingDbAppType.SDNF ;
				}
				else
				{
				    m_appType = MappingDbAppType.EMPTY ;
				}
				
				m_application = value;
			}
		}
			
		
		public MappingDbAppType appType ()
		{
		    return m_appType ;
		}

		public double appMinorVersion
		{
			get { return m_appMinorVersion ; }
			set { m_appMinorVersion = value ; }
		}

		public double appMajorVersion
		{
			get { return m_appMajorVersion ; }
			set { m_appMajorVersion = value ; }
		}

		uint m_id ;
		string m_name ;
		uint m_version ;
		string m_application ;
		double m_appMinorVersion ;
		double m_appMajorVersion ;
		
		MappingDbAppType m_appType ;
		MappingDbType m_type = MappingDbType.USER;
	}
}
