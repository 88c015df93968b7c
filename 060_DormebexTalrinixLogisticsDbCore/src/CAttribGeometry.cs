using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Eine geometrische Eigenschaft eines Objektes
	/// </summary>
	public class CAttribGeometry : CDbTable {
		/// <summary>
		/// AttribGeometry einlesen
		/// </summary>
		/// <param name="Database">Datenbankverbindung</param>
		/// <param name="row">Datenquelle</param>
		public CAttribGeometry(CDatabase Database,DataRow row, bool bPopulate) : base(Database,row,bPopulate) {
		}

		/// <summary>
		/// Liefert/Setzt eindeutige ID der AttribGeometry
		/// </summary>
		public Guid AttribGeometryID { get { return GetAttrib("AttribGeometryID").Guid; } set { GetAttrib("AttribGeometryID").Guid=value; } }
		/// <summary>
		/// Liefert/Setzt zugeh. ID des GeoObjektes
		/// </summary>
		public Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid=value; } }
		/// <summary>
		/// Liefert/Setzt die Länge des Objektes
		/// </summary>
		public double Length { get { return GetAttrib("Length").Double; } set { GetAttrib("Length").Double=value; } }
		/// <summary>
		/// Liefert/Setzt die Breite des Objektes
		/// </summary>
		public double Width { get { return GetAttrib("Width").Double; } set { GetAttrib("Width").Double=value; } }
		/// <summary>
		/// Liefert/Setzt die Höhe des Objektes
		/// </summary>
		public double Height { get { return GetAttrib("Height").Double; } set { GetAttrib("Height").Double=value; } }
		/// <summary>
		/// Liefert/Setzt das Gewicjt des Objektes
		/// </summary>
		public double Weight { get { return GetAttrib("Weight").Double; } set { GetAttrib("Weight").Double=value; } }
		/// <summary>
		/// Liefert/Setzt das Volumen des Objektes
		/// </summary>
		public double Volume { get { return GetAttrib("Volume").Double; } set { GetAttrib("Volume").Double=value; } }
		/// <summary>
		/// Liefert/Setzt die Fläche des Objektes
		/// </summary>
		public double Area { get { return GetAttrib("Area").Double; } set { GetAttrib("Area").Double=value; } }
		/// <summary>
		/// Liefert/Setzt die Stärke des Objektes
		/// </summary>
		public double Thickness { get { return GetAttrib("Thickness").Double; } set { GetAttrib("Thickness").Double=value; } }
		/// <summary>
		/// Liefert/Setzt die Höhe des Objektes im Transportstatus
		/// </summary>
		public double TransportHeight { get { return GetAttrib("TransportHeight").Double; } set { GetAttrib("TransportHeight").Double=value; } }
        /// <summary>
        /// Liefert/Setzt den Wert BottomCover
        /// </summary>
        public double BottomCover { get { return GetAttrib("BottomCover").Double; } set { GetAttrib("BottomCover").Double=value; } }
        /// <summary>
		/// Liefert/Setzt die Geometrie-Revision
		/// </summary>
		public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int=value; } }

		/// <summary>
		/// Creates a record with no database and no attribute values set.
		/// </summary>
		public CAttribGeometry() : base() {}
		
		/// <summary>
		/// Sets only ObjectID. Unlike the full constructor, no AttribGeometryID is generated here.
		/// </summary>
		public CAttribGeometry(CDatabase Database,Guid ObjectID) : base(Database) { GetAttrib("ObjectID").Guid=ObjectID; }
		/// <summary>
		/// Generates a fresh AttribGeometryID with Guid.NewGuid, so every call yields a distinct
		/// key even for the same ObjectID. Revision is not a parameter and keeps the attribute's
		/// default.
		/// </summary>
		public CAttribGeometry(CDatabase Database,Guid ObjectID,double length,double width,double height,double weight,double volume,double area,double thickness,double transportheight,double bottomcover) : base(Database) {
			GetAttrib("AttribGeometryID").Guid=Guid.NewGuid();
			GetAttrib("ObjectID").Guid=ObjectID;
			GetAttrib("Length").Double=length;
			GetAttrib("Width").Double=width;
			GetAttrib("Height").Double=height;
			GetAttrib("Weight").Double=weight;
			GetAttrib("Volume").Double=volume;
			GetAttrib("Area").Double=area;
			GetAttrib("Thickness").Double=thickness;
			GetAttrib("TransportHeight").Double=transportheight;
			GetAttrib("BottomCover").Double=bottomcover;
		}

		/// <summary>
		/// Registers the column schema for tabAttribGeometry. The properties look columns up by
		/// name through GetAttrib, so every name here must match the string used in its property.
		/// base.Init runs before the table name and columns are set.
		/// </summary>
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGeometry";
			AddAttrib(new CDbAttrib("AttribGeometryID",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			// ObjectID links this geometry row to its object. AttribGeometryID above is the row's
			// own key.
			AddAttrib(new CDbAttrib("ObjectID",SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("Length",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Width",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Height",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Weight",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Volume",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Area",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Thickness",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			// The last argument is true only for TransportHeight and BottomCover. Every other
			// column in this table passes false.
			AddAttrib(new CDbAttrib("TransportHeight",SqlDbType.Float,CDbAttrib.ATTRIB,true));
			AddAttrib(new CDbAttrib("BottomCover",SqlDbType.Float,CDbAttrib.ATTRIB,true));
            // Revision is registered here even though neither constructor assigns it.
            AddAttrib(new CDbAttrib("Revision",SqlDbType.Int,CDbAttrib.ATTRIB,false));
		}
	}	// class Geometry
}	// namespace
