/*
 * Loads rows of tabAttribGeometry and exposes them by index as CAttribGeometry objects, which hold
 * an object's dimensions, weight and related values. The plain constructor is public and selects
 * every row; the others are internal.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Satz von geometrischen Eigenschaften
	/// </summary>
	public class CAttribGeometrySet : CDbSet {
		/// <summary>
		/// Satz von GeoObjects einlesen
		/// </summary>
		/// <param name="Database">Datenbank</param>
		/// <param name="csSqlCommand">SQL-Kommandotext</param>
		internal CAttribGeometrySet(CDatabase Database,string csSqlCommand) : base(Database) { CommandText=csSqlCommand; }
		/// <summary>
		/// The query has no WHERE or TOP clause, so it covers every row of tabAttribGeometry.
		/// </summary>
		public CAttribGeometrySet(CDatabase Database) : base(Database) { CommandText="SELECT * FROM "+TableName; }
		internal CAttribGeometrySet(CDatabase Database,int nCount) : base(Database) { CommandText=String.Format("SELECT TOP {0} * FROM "+TableName,nCount); }
		internal CAttribGeometrySet(CDatabase Database,IDbCommand cmd) : base(Database) { objSelectCommand=cmd; }

		public CAttribGeometry this[int nIndex] { get { return (CAttribGeometry)GetObject(nIndex); } }
		/// <summary>
		/// Each call reads the row again into a new object.
		/// </summary>
		internal override CDbTable GetObject(int nIndex) { CAttribGeometry g=new CAttribGeometry(Database,DataSet.Tables[TableName].Rows[nIndex],true); return g; }
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGeometry";
		}

	}	// class GeometrySet
}	// namespace
