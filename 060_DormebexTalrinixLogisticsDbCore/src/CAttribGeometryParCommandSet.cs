/*
 * Loads rows of tabAttribGeometryParCommand and exposes them by index as CAttribGeometryParCommand
 * objects. The query is chosen in the constructor. The table name set in Init is used both in the
 * generated SELECT text and to find the result table in the DataSet.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Satz von GeometryParCommand-Elementen
	/// </summary>
	public class CAttribGeometryParCommandSet : CDbSet {
		/// <summary>
		/// Satz von GeoObjects einlesen
		/// </summary>
		/// <param name="Database">Datenbank</param>
		/// <param name="csSqlCommand">SQL-Kommandotext</param>
		internal CAttribGeometryParCommandSet(CDatabase Database,string csSqlCommand) : base(Database) { CommandText=csSqlCommand; }
		internal CAttribGeometryParCommandSet(CDatabase Database) : base(Database) { CommandText="SELECT * FROM "+TableName; }
		internal CAttribGeometryParCommandSet(CDatabase Database,int nCount) : base(Database) { CommandText=String.Format("SELECT TOP {0} * FROM "+TableName,nCount); }
		internal CAttribGeometryParCommandSet(CDatabase Database,IDbCommand cmd) : base(Database) { objSelectCommand=cmd; }

		/// <summary>
		/// The cast holds because GetObject in this class always builds a
		/// CAttribGeometryParCommand; an index past the loaded rows fails in the row lookup.
		/// </summary>
		public CAttribGeometryParCommand this[int nIndex] { get { return (CAttribGeometryParCommand)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex) { CAttribGeometryParCommand g=new CAttribGeometryParCommand(Database,DataSet.Tables[TableName].Rows[nIndex],true); return g; }
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGeometryParCommand";
		}

	}	// class GeometryParCommandSet
}	// namespace
