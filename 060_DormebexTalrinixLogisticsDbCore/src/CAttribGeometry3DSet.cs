/*
 * Wraps a query on tabAttribGeometry3D and turns its rows into CAttribGeometry3D objects on
 * request. All constructors are internal, so these sets are built only within this assembly. Each
 * constructor picks the query as fixed text, a full select, a TOP n select or a ready command.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Satz von Geometrie-3D-Informationen
	/// </summary>
	public class CAttribGeometry3DSet : CDbSet {
		/// <summary>
		/// Satz von GeoObjects einlesen
		/// </summary>
		/// <param name="Database">Datenbank</param>
		/// <param name="csSqlCommand">SQL-Kommandotext</param>
		internal CAttribGeometry3DSet(CDatabase Database,string csSqlCommand) : base(Database) { CommandText=csSqlCommand; }
		internal CAttribGeometry3DSet(CDatabase Database) : base(Database) { CommandText="SELECT * FROM "+TableName; }
		/// <summary>
		/// nCount is the only placeholder, so 10 gives the text SELECT TOP 10 * FROM
		/// tabAttribGeometry3D.
		/// </summary>
		internal CAttribGeometry3DSet(CDatabase Database,int nCount) : base(Database) { CommandText=String.Format("SELECT TOP {0} * FROM "+TableName,nCount); }
		internal CAttribGeometry3DSet(CDatabase Database,IDbCommand cmd) : base(Database) { objSelectCommand=cmd; }

		public CAttribGeometry3D this[int nIndex] { get { return (CAttribGeometry3D)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex) { CAttribGeometry3D g=new CAttribGeometry3D(Database,DataSet.Tables[TableName].Rows[nIndex],true); return g; }
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGeometry3D";
		}

	}	// class Geometry3DSet
}	// namespace
