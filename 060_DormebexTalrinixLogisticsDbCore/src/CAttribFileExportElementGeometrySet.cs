/*
 * Loads tabAttribFileExportElementGeometry rows with one query and returns each as a
 * CAttribFileExportElementGeometry. Update writes every row back, deciding per row whether to
 * write it as new or as a change, and then accepts the changes on the whole DataSet. GetName looks
 * up the Name column for one owner in the first loaded table.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Linq;

	using Dormebex.Talrinix.Logistics.DbTools;

	public class CAttribFileExportElementGeometrySet : CDbSet {
		public new CAttribFileExportElementGeometry this[int nIndex] { get { return (CAttribFileExportElementGeometry)GetObject(nIndex); } }

        internal override CDbTable GetObject(int nIndex)
        {
			CAttribFileExportElementGeometry ret = new CAttribFileExportElementGeometry(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return ret;
		}

        #region Constructors

        internal CAttribFileExportElementGeometrySet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
			this.CommandText=csSqlCommand;
		}

        public CAttribFileExportElementGeometrySet(CDatabase Database)
            : base(Database)
        {
			this.CommandText="SELECT * FROM "+TableName;
		}

		internal CAttribFileExportElementGeometrySet(CDatabase Database, int nCount) : base(Database) {
			this.CommandText=String.Format("SELECT TOP {0} * FROM "+TableName, nCount);
		}

		internal CAttribFileExportElementGeometrySet(CDatabase Database, IDbCommand cmd) : base(Database) {
			this.objSelectCommand=cmd;
		}

		#endregion

		protected override void Init() {
			base.Init();

			this.TableName="tabAttribFileExportElementGeometry";
		}

        /// <summary>
        /// If IsNewTable is true, or the row was added since loading, it is flagged unpopulated so
        /// it is written as new. Otherwise each row is flagged changed and updated in place.
        /// </summary>
        public void Update(bool IsNewTable)
        {
           for(int i = 0; i < Count; i++)
            {
                // The indexer builds a fresh wrapper on every call, so the flag and Update below
                // both go through the one instance held in Row.
                var Row = this[i];
                if(IsNewTable || GetDataRow(Row).RowState == DataRowState.Added)
                    Row.IsPopulated = false;
                else
                    Row.SetChangedStatus(true);
                Row.Update();
           }
           // Marks every loaded row unchanged, so a later call with IsNewTable false treats none
           // of them as Added.
           DataSet.AcceptChanges();
        }

        public string GetName(Guid objectID)
        {
            // Reads Tables[0] rather than the table by name. First throws
            // InvalidOperationException when no row has the given ObjectID.
            return DataSet.Tables[0].Rows
                .Cast<DataRow>()
                .Where(row => row.Field<Guid>("ObjectID") == objectID)
                .Select(row => CDbTools.GetSafeStringEmpty(row["Name"]))
                .First();
        }
    }
}
