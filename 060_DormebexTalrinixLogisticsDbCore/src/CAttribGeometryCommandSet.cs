/*
 * Loads rows of tabAttribGeometryCommand and exposes them by index as CAttribGeometryCommand
 * objects. The constructor chooses where the rows come from. Init fixes the table name that the
 * query text and the DataSet table lookup in GetObject share.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Satz von GeometryCommand-Elementen
	/// </summary>
	public class CAttribGeometryCommandSet : CDbSet {
		/// <summary>
		/// Satz von GeoObjects einlesen
		/// </summary>
		/// <param name="Database">Datenbank</param>
		/// <param name="csSqlCommand">SQL-Kommandotext</param>
		internal CAttribGeometryCommandSet(CDatabase Database,string csSqlCommand) : base(Database) { CommandText=csSqlCommand; }
		internal CAttribGeometryCommandSet(CDatabase Database) : base(Database) { CommandText="SELECT * FROM "+TableName; }
		internal CAttribGeometryCommandSet(CDatabase Database,int nCount) : base(Database) { CommandText=String.Format("SELECT TOP {0} * FROM "+TableName,nCount); }
		/// <summary>
		/// Takes a prepared command instead of text, so CommandText is left unset on this path.
		/// </summary>
		internal CAttribGeometryCommandSet(CDatabase Database,IDbCommand cmd) : base(Database) { objSelectCommand=cmd; }

		public CAttribGeometryCommand this[int nIndex] { get { return (CAttribGeometryCommand)GetObject(nIndex); } }
		/// <summary>
		/// Wraps the row with bPopulate true and returns a fresh object on each call.
		/// </summary>
		internal override CDbTable GetObject(int nIndex) { CAttribGeometryCommand g=new CAttribGeometryCommand(Database,DataSet.Tables[TableName].Rows[nIndex],true); return g; }
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGeometryCommand";
		}

	}	// class GeometryCommandSet
}	// namespace
