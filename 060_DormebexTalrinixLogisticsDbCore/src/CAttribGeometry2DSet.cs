/*
 * Wraps a query on tabAttribGeometry2D and hands out its rows as CAttribGeometry2D objects. Each
 * constructor chooses the query, and Init names the table that both the query text and the row
 * lookup in GetObject use.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Satz von Geometrie-Aussenlinien
	/// </summary>
	public class CAttribGeometry2DSet : CDbSet {
		/// <summary>
		/// Satz von GeoObjects einlesen
		/// </summary>
		/// <param name="Database">Datenbank</param>
		/// <param name="csSqlCommand">SQL-Kommandotext</param>
		internal CAttribGeometry2DSet(CDatabase Database,string csSqlCommand) : base(Database) { CommandText=csSqlCommand; }
		public CAttribGeometry2DSet(CDatabase Database) : base(Database) { CommandText="SELECT * FROM "+TableName; }
		internal CAttribGeometry2DSet(CDatabase Database,int nCount) : base(Database) { CommandText=String.Format("SELECT TOP {0} * FROM "+TableName,nCount); }
		internal CAttribGeometry2DSet(CDatabase Database,IDbCommand cmd) : base(Database) { objSelectCommand=cmd; }

		public CAttribGeometry2D this[int nIndex] { get { return (CAttribGeometry2D)GetObject(nIndex); } }
		/// <summary>
		/// Builds a new object on each call, so two reads of the same index give two separate
		/// instances over the same row.
		/// </summary>
		internal override CDbTable GetObject(int nIndex) { CAttribGeometry2D g=new CAttribGeometry2D(Database,DataSet.Tables[TableName].Rows[nIndex],true); return g; }
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGeometry2D";
		}

	}	// class Geometry2DSet
}	// namespace
