using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// A set of AttribGirders
	/// </summary>
	public class CAttribGirderSet : CDbSet {
		/// <summary>
		/// Satz von AttribGirders einlesen
		/// </summary>
		/// <param name="Database">Datenbank</param>
		/// <param name="csSqlCommand">SQL-Kommandotext</param>
		internal CAttribGirderSet(CDatabase Database,string csSqlCommand) : base(Database) { CommandText=csSqlCommand; }
		/// <summary>
		/// Erstellen einer AttribGirdermenge.
		/// </summary>
		/// <param name="Database">Database object</param>
		public CAttribGirderSet(CDatabase Database) : base(Database) {CommandText="SELECT * FROM "+TableName;}
		/// <summary>
		/// nCount is formatted into the SQL as TOP n. For example, 50 gives "SELECT TOP 50 * FROM
		/// tabAttribGirder".
		/// </summary>
		internal CAttribGirderSet(CDatabase Database,int nCount) : base(Database) {CommandText=String.Format("SELECT TOP {0} * FROM "+TableName,nCount);}
		/// <summary>
		/// The supplied command is used as the select, so CommandText stays unset.
		/// </summary>
		internal CAttribGirderSet(CDatabase Database,IDbCommand cmd) : base(Database) {objSelectCommand=cmd;}

		/// <summary>
		///  The AttribGirder at index nIndex
		/// </summary>
		public CAttribGirder this[int nIndex] { get { return (CAttribGirder)GetObject(nIndex); } }
		/// <summary>
		/// Create a AttribGirder and return it.
		/// </summary>
		/// <param name="nIndex">The index of the AttribGirder to get out.</param>
		/// <returns>The AttribGirder at index nIndex.</returns>
		internal override CDbTable GetObject(int nIndex) { CAttribGirder g=new CAttribGirder(Database,DataSet.Tables[TableName].Rows[nIndex],true); return g; }
		/// <summary>
		/// Init sets TableName, which the constructors read to build the query and which GetObject
		/// uses to pick the DataSet table.
		/// </summary>
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGirder";
		}
	}	// class AttribGirderSet
}	// namespace
