using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Geometrie-Aussenlinien
	/// </summary>
	public class CAttribGeometry2D : CDbTable {
		/// <summary>
		/// AttribGeometry einlesen
		/// </summary>
		/// <param name="Database">Datenbankverbindung</param>
		/// <param name="row">Datenquelle</param>
		public CAttribGeometry2D(CDatabase Database,DataRow row, bool bPopulate) : base(Database,row,bPopulate) {
		}

		/// <summary>
		/// Liefert/Setzt eindeutige ID der AttribGeometry
		/// </summary>
		public Guid AttribGeometry2DID { get { return GetAttrib("AttribGeometry2DID").Guid; } set { GetAttrib("AttribGeometry2DID").Guid=value; } }
		/// <summary>
		/// Liefert/Setzt zugeh. ID des GeoObjektes
		/// </summary>
		public Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid=value; } }
		/// <summary>
		/// Liefert/Setzt die Anzahl der Punkte
		/// </summary>
		public int PointCount { get { return GetAttrib("PointCount").Int; } set { GetAttrib("PointCount").Int=value; } }
		/// <summary>
		/// Liefert/Setzt die Punkte (BYE Array)
		/// </summary>
		public byte[] Points { get { return GetAttrib("Points").Binary; } set { GetAttrib("Points").Binary=value; } }


		/// <summary>
		/// Sets only ObjectID. No AttribGeometry2DID is generated, unlike the full constructor.
		/// </summary>
		public CAttribGeometry2D(CDatabase Database,Guid ObjectID) : base(Database) { GetAttrib("ObjectID").Guid=ObjectID; }
		/// <summary>
		/// PointCount is stored as given and is not derived from the points array. Only the caller
		/// keeps the two values consistent.
		/// </summary>
		public CAttribGeometry2D(CDatabase Database,Guid ObjectID,int pointscount,byte[] points) : base(Database) {
			GetAttrib("AttribGeometry2DID").Guid=Guid.NewGuid();
			GetAttrib("ObjectID").Guid=ObjectID;
			GetAttrib("PointCount").Int=pointscount;
			GetAttrib("Points").Binary=points;
		}

		/// <summary>
		/// Registers the schema for tabAttribGeometry2D. Points is VarBinary and stores the byte
		/// array unchanged.
		/// </summary>
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGeometry2D";
			// In this table AttribGeometry2DID is registered with FKEY and ObjectID with PKEY.
			AddAttrib(new CDbAttrib("AttribGeometry2DID",SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("ObjectID",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("PointCount",SqlDbType.Int,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Points",SqlDbType.VarBinary,CDbAttrib.ATTRIB,false));
		}
	}	// class Geometry2D
}	// namespace
