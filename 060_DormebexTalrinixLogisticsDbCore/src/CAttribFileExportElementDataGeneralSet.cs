namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Linq;

	using Dormebex.Talrinix.Logistics.DbTools;

	/// <summary>
	/// Record set over tabAttribFileExportElementDataGeneral.
	/// </summary>
	public class CAttribFileExportElementDataGeneralSet : CDbSet {
		public new CAttribFileExportElementDataGeneral this[int nIndex] { get { return (CAttribFileExportElementDataGeneral)GetObject(nIndex); } }

		internal override CDbTable GetObject(int nIndex) {
			CAttribFileExportElementDataGeneral ret = new CAttribFileExportElementDataGeneral(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return ret;
		}

		#region Constructors

		internal CAttribFileExportElementDataGeneralSet(CDatabase Database, string csSqlCommand) : base(Database) {
			this.CommandText=csSqlCommand;
		}

		public CAttribFileExportElementDataGeneralSet(CDatabase Database) : base(Database) {
			this.CommandText="SELECT * FROM "+TableName;
		}

		internal CAttribFileExportElementDataGeneralSet(CDatabase Database, int nCount) : base(Database) {
			this.CommandText=String.Format("SELECT TOP {0} * FROM "+TableName, nCount);
		}

		internal CAttribFileExportElementDataGeneralSet(CDatabase Database, IDbCommand cmd) : base(Database) {
			this.objSelectCommand=cmd;
		}

        #endregion

        protected override void Init()
        {
			base.Init();

			this.TableName="tabAttribFileExportElementDataGeneral";
		}

        /// <summary>
        /// When IsNewTable is true, or the row was added since loading, it is marked unpopulated,
        /// which leads Update to write it as new. Otherwise each row is marked changed and
        /// rewritten. Each indexer call builds a fresh wrapper, so all changes go through the
        /// variable Row.
        /// </summary>
        public void Update(bool IsNewTable)
        {
            for(int i = 0; i < Count; i++)
            {
                var Row = this[i];
                if(IsNewTable || GetDataRow(Row).RowState == DataRowState.Added)
                    Row.IsPopulated = false;
                else
                    Row.SetChangedStatus(true);
                Row.Update();
            }
            DataSet.AcceptChanges();
        }

        /// <summary>
        /// Reads a "Name" column, which exists only when the loading SQL returned it. First()
        /// throws if no row matches objectID.
        /// </summary>
        public string GetName(Guid objectID)
        {
            return DataSet.Tables[0].Rows
                .Cast<DataRow>()
                .Where(row => row.Field<Guid>("ObjectID") == objectID)
                .Select(row => CDbTools.GetSafeStringEmpty(row["Name"]))
                .First();
        }
    }
}
