/*
 * Loads tabAttribExtraFiles rows with one query and returns each as a CAttribExtraFiles through
 * the indexer, which hides the base indexer with new. The constructors differ only in how the
 * query is given.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
	using System;
	using System.Data;

	using Dormebex.Talrinix.Logistics.DbTools;

	public class CAttribExtraFilesSet : CDbSet {
		public new CAttribExtraFiles this[int nIndex] { get { return (CAttribExtraFiles)GetObject(nIndex); } }

		internal override CDbTable GetObject(int nIndex) {
			// Each call wraps the row at nIndex afresh, passing true for bPopulate.
			CAttribExtraFiles ret = new CAttribExtraFiles(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return ret;
		}

		#region Constructors

		internal CAttribExtraFilesSet(CDatabase Database, string csSqlCommand) : base(Database) {
			this.CommandText=csSqlCommand;
		}

		public CAttribExtraFilesSet(CDatabase Database) : base(Database) {
			this.CommandText="SELECT * FROM "+TableName;
		}

		internal CAttribExtraFilesSet(CDatabase Database, int nCount) : base(Database) {
			this.CommandText=String.Format("SELECT TOP {0} * FROM "+TableName, nCount);
		}

		internal CAttribExtraFilesSet(CDatabase Database, IDbCommand cmd) : base(Database) {
			// A ready command is stored in place of CommandText, so its own SQL decides which rows
			// load.
			this.objSelectCommand=cmd;
		}

		#endregion

		protected override void Init() {
			base.Init();

			this.TableName="tabAttribExtraFiles";
		}
	}
}
