/*
 * Loads several tabAttribExtraAttrib rows with one query and hands each back as a
 * CAttribExtraAttrib. The constructors only choose the query: a given SQL string, every row, the
 * first nCount rows, or a prepared command.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
	using System;
	using System.Data;
	using System.Data.SqlTypes;

	using Dormebex.Talrinix.Logistics.DbTools;

	public class CAttribExtraAttribSet : CDbSet {
		public CAttribExtraAttrib this[int nIndex] { get { return (CAttribExtraAttrib)GetObject(nIndex); } }

		internal override CDbTable GetObject(int nIndex) {
			// A new wrapper is built on each call from the row at nIndex of the loaded table, so
			// an index past the last row fails in the DataRowCollection indexer.
			CAttribExtraAttrib ret = new CAttribExtraAttrib(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return ret;
		}

		#region Constructors

		internal CAttribExtraAttribSet(CDatabase Database, string csSqlCommand) : base(Database) {
			this.CommandText=csSqlCommand;
		}

		public CAttribExtraAttribSet(CDatabase Database) : base(Database) {
			this.CommandText="SELECT * FROM "+TableName;
		}

		internal CAttribExtraAttribSet(CDatabase Database, int nCount) : base(Database) {
			// Concatenation runs before formatting. With nCount 20 the text becomes SELECT TOP 20
			// * FROM followed by the table name.
			this.CommandText=String.Format("SELECT TOP {0} * FROM "+TableName, nCount);
		}

		internal CAttribExtraAttribSet(CDatabase Database, IDbCommand cmd) : base(Database) {
			this.objSelectCommand=cmd;
		}

		#endregion

		protected override void Init() {
			base.Init();

			this.TableName="tabAttribExtraAttrib";
		}

	}
}
