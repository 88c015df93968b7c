using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// GeometryCommand Informationen
	/// </summary>
	public class CAttribGeometryCommand : CDbTable {
		/// <summary>
		/// AttribGeometryCommand einlesen
		/// </summary>
		/// <param name="Database">Datenbankverbindung</param>
		/// <param name="row">Datenquelle</param>
		public CAttribGeometryCommand(CDatabase Database,DataRow row, bool bPopulate) : base(Database,row,bPopulate) {
		}

		/// <summary>
		/// Liefert/Setzt eindeutige ID der AttribGeometry
		/// </summary>
		public Guid AttribGeometryCommandID { 
			get { 
				return GetAttrib("AttribGeometryCommandID").Guid; 
			} 
			set { 
				GetAttrib("AttribGeometryCommandID").Guid=value; 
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
		/// Der Punkt in x-Richtung
		/// </summary>
		public double X { 
			get { 
				return GetAttrib("X").Double; 
			} 
			set { 
				GetAttrib("X").Double=value; 
			} 
		}
		/// <summary>
		/// Der Punkt in y-Richtung
		/// </summary>
		public double Y { 
			get { 
				return GetAttrib("Y").Double; 
			} 
			set { 
				GetAttrib("Y").Double=value; 
			} 
		}
		/// <summary>
		/// Der Punkt in z-Richtung
		/// </summary>
		public double Z { 
			get { 
				return GetAttrib("Z").Double; 
			} 
			set { 
				GetAttrib("Z").Double=value; 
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
		/// Sets only the command's own ID. All other columns keep their defaults.
		/// </summary>
		public CAttribGeometryCommand(CDatabase Database,Guid attribGeometryCommandID) : base(Database) { 
			GetAttrib("AttribGeometryCommandID").Guid=attribGeometryCommandID; 
		}
		/// <summary>
		/// N is the running command number counted from the part's starting point. The rows for one
		/// object are ordered by N, so callers keep N unique and ascending per object.
		/// </summary>
		public CAttribGeometryCommand(CDatabase Database,Guid objectID, int N, string C, double X, double Y, double Z) : base(Database) {
			GetAttrib("AttribGeometryCommandID").Guid=Guid.NewGuid(); 
			GetAttrib("ObjectID").Guid=objectID; 
			GetAttrib("N").Int=N; 
			GetAttrib("C").String=C; 
			GetAttrib("X").Double=X; 
			GetAttrib("Y").Double=Y; 
			GetAttrib("Z").Double=Z; 
		}

		/// <summary>
		/// Schema for tabAttribGeometryCommand. X, Y and Z are Float here, while the parametric
		/// variant stores them as text.
		/// </summary>
		protected override void Init() { 
			base.Init(); 
			TableName="tabAttribGeometryCommand";
			AddAttrib(new CDbAttrib("AttribGeometryCommandID",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("ObjectID",SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("N",SqlDbType.Int,CDbAttrib.ATTRIB,false));
			// C holds the command code as NVarChar, for example "M" or "L".
			AddAttrib(new CDbAttrib("C",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("X",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Y",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Z",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Revision",SqlDbType.Int,CDbAttrib.ATTRIB,false));
		} 	}	// class GeometryCommand
}	// namespace
