using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// GeometryParCommand Informationen
	/// </summary>
	public class CAttribGeometryParCommand : CDbTable {
		/// <summary>
		/// AttribGeometryParCommand einlesen
		/// </summary>
		/// <param name="Database">Datenbankverbindung</param>
		/// <param name="row">Datenquelle</param>
		public CAttribGeometryParCommand(CDatabase Database,DataRow row, bool bPopulate) : base(Database,row,bPopulate) {
		}

		/// <summary>
		/// Liefert/Setzt eindeutige ID der AttribGeometry
		/// </summary>
		public Guid AttribGeometryParCommandID { 
			get { 
				return GetAttrib("AttribGeometryParCommandID").Guid; 
			} 
			set { 
				GetAttrib("AttribGeometryParCommandID").Guid=value; 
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
		/// Liefert/Setzt die Kommandonummer Laufnummer ab Anfangspunkt des Teils/Platte 
		/// </summary>
		public int N { 
			get { 
				return GetAttrib("N").Int; 
			} 
			set { 
				GetAttrib("N").Int=value; 
			} 
		}
		/// <summary>
		/// Die ArbeCAD Kommando: M, L, C, X, L, TX
		/// </summary>
		public string C { 
			get { 
				return GetAttrib("C").String; 
			} 
			set { 
				GetAttrib("C").String=value; 
			} 
		}
		/// <summary>
		/// Der Parameter in x-Richtung
		/// </summary>
		public string X { 
			get { 
				return GetAttrib("X").String; 
			} 
			set { 
				GetAttrib("X").String=value; 
			} 
		}
		/// <summary>
		/// Der Parameter in y-Richtung
		/// </summary>
		public string Y { 
			get { 
				return GetAttrib("Y").String; 
			} 
			set { 
				GetAttrib("Y").String=value; 
			} 
		}
		/// <summary>
		/// Der Parameter in z-Richtung
		/// </summary>
		public string Z { 
			get { 
				return GetAttrib("Z").String; 
			} 
			set { 
				GetAttrib("Z").String=value; 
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
		/// Generates a new AttribGeometryParCommandID. X, Y and Z are parameter strings that are
		/// stored unparsed. Revision is not set.
		/// </summary>
		public CAttribGeometryParCommand(CDatabase Database,Guid objectID, int N, string C, string X, string Y, string Z) : base(Database) {
			GetAttrib("AttribGeometryParCommandID").Guid=Guid.NewGuid(); 
			GetAttrib("ObjectID").Guid=objectID; 
			GetAttrib("N").Int=N; 
			GetAttrib("C").String=C; 
			GetAttrib("X").String=X; 
			GetAttrib("Y").String=Y; 
			GetAttrib("Z").String=Z; 
		}

		/// <summary>
		/// Schema for tabAttribGeometryParCommand. Here N is registered with PKEY, so the command
		/// number is part of the row's key.
		/// </summary>
		protected override void Init() { 
			base.Init(); 
			TableName="tabAttribGeometryParCommand";
			AddAttrib(new CDbAttrib("AttribGeometryParCommandID",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("ObjectID",SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("N",SqlDbType.Int,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("C",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			// X, Y and Z are NVarChar, so expressions are stored as text and are not evaluated
			// here.
			AddAttrib(new CDbAttrib("X",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Y",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Z",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Revision",SqlDbType.Int,CDbAttrib.ATTRIB,false));
		} 	}	// class GeometryParCommand
}	// namespace
