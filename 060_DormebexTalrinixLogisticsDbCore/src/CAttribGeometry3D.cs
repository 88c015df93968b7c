/*
 * Maps one row of tabAttribGeometry3D, which ties an object ID to a geometry type ID and a
 * revision number. Init registers the four columns with their key flags, and every property reads
 * or writes its value through GetAttrib under that same column name. One constructor loads from a
 * DataRow, one addresses an existing record by its ID, and one starts a new record with a fresh
 * ID.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Geometrie-3D-Informationen
	/// </summary>
	public class CAttribGeometry3D : CDbTable {
		/// <summary>
		/// AttribGeometry einlesen
		/// </summary>
		/// <param name="Database">Datenbankverbindung</param>
		/// <param name="row">Datenquelle</param>
		public CAttribGeometry3D(CDatabase Database,DataRow row, bool bPopulate) : base(Database,row,bPopulate) {
		}

		/// <summary>
		/// Liefert/Setzt eindeutige ID der AttribGeometry
		/// </summary>
		public Guid AttribGeometry3DID { 
			get { 
				return GetAttrib("AttribGeometry3DID").Guid; 
			} 
			set { 
				GetAttrib("AttribGeometry3DID").Guid=value; 
			} 
		}
		/// <summary>
		/// Liefert/Setzt zugeh. ID des GeoObjektes
		/// </summary>
		public Guid ObjectID { 
			get { 
				return GetAttrib("ObjectID").Guid; 
			} 
			set { 
				GetAttrib("ObjectID").Guid=value; 
			} 
		}
		/// <summary>
		/// Liefert/Setzt den Geometrietyp
		/// </summary>
		public Guid GeometryType { 
			get { 
				return GetAttrib("GeometryType").Guid; 
			} 
			set { 
				GetAttrib("GeometryType").Guid=value; 
			} 
		}
		/// <summary>
		/// Liefert/Setzt Revision
		/// </summary>
		public int Revision { 
			get { 
				return GetAttrib("Revision").Int; 
			} 
			set { 
				GetAttrib("Revision").Int=value; 
			} 
		}
		/// <summary>
		/// Sets only the ID; ObjectID, GeometryType and Revision are not assigned here.
		/// </summary>
		public CAttribGeometry3D(CDatabase Database,Guid attribGeometry3DID) : base(Database) { 
			GetAttrib("AttribGeometry3DID").Guid=attribGeometry3DID; 
		}
		/// <summary>
		/// Draws a new Guid for the record ID on each call; Revision is not set here.
		/// </summary>
		public CAttribGeometry3D(CDatabase Database,Guid objectID, Guid GeometryTypeID) : base(Database) {
			GetAttrib("AttribGeometry3DID").Guid=Guid.NewGuid(); 
			GetAttrib("ObjectID").Guid=objectID; 
			GetAttrib("GeometryType").Guid=GeometryTypeID; 
		}

		protected override void Init() { 
			base.Init(); 
			TableName="tabAttribGeometry3D";
			// The key flags are used exactly as written: the ID column is flagged FKEY, while
			// ObjectID and GeometryType carry PKEY.
			AddAttrib(new CDbAttrib("AttribGeometry3DID",SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("ObjectID",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("GeometryType",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("Revision",SqlDbType.Int,CDbAttrib.ATTRIB,false));
		} 	}	// class Geometry3D
}	// namespace
