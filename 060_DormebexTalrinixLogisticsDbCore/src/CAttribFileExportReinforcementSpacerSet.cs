/*
 * Loads rows of tabAttribFileExportReinforcementSpacer and exposes them as
 * CAttribFileExportReinforcementSpacer objects built fresh from their DataRow on each index
 * access. The constructor decides the select query. Update writes every loaded row back, choosing
 * the insert or changed path per row, and then accepts all changes. GetName reads the Name value
 * of the first row with a given ObjectID.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;
    using System.Linq;
    using Dormebex.Talrinix.Logistics.DbTools;

    // CSet: CAttribFileExportReinforcementSpacerSet

    public class CAttribFileExportReinforcementSpacerSet : CDbSet
    {
        /// <summary>
        /// Each read calls GetObject, so the same index yields a new wrapper every time.
        /// </summary>
        public CAttribFileExportReinforcementSpacer this[int nIndex]
        {
            get
            {
                return (CAttribFileExportReinforcementSpacer)this.GetObject(nIndex);
            }
        }

        override internal CDbTable GetObject(int nIndex)
        {
            // Rows are taken from the table named by TableName, which Init sets.
            CAttribFileExportReinforcementSpacer obj = new CAttribFileExportReinforcementSpacer(this.Database, this.DataSet.Tables[this.TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribFileExportReinforcementSpacerSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            this.CommandText = csSqlCommand;
        }

        public CAttribFileExportReinforcementSpacerSet(CDatabase Database)
            : base(Database)
        {
            // The query text depends on TableName being set when this runs.
            this.CommandText = "SELECT * FROM " + this.TableName;
        }

        internal CAttribFileExportReinforcementSpacerSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 10 this gives "SELECT TOP 10 * FROM
            // tabAttribFileExportReinforcementSpacer".
            this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
        }

        internal CAttribFileExportReinforcementSpacerSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // Uses the prepared command directly; CommandText is not set.
            this.objSelectCommand = cmd;
        }


        protected override void Init()
        {
            base.Init();
            this.TableName = "tabAttribFileExportReinforcementSpacer";
        }

        public void Update(bool IsNewTable)
        {
            for (int i = 0; i < Count; i++)
            {
                CAttribFileExportReinforcementSpacer attribFileExportReinforcementSpacer = this[i];

                // IsNewTable forces every row down the insert path; otherwise only rows still in
                // the Added state go there, and the rest are flagged changed.
                if (IsNewTable || GetDataRow(attribFileExportReinforcementSpacer).RowState == DataRowState.Added)
                    attribFileExportReinforcementSpacer.IsPopulated = false;
                else
                    attribFileExportReinforcementSpacer.SetChangedStatus(true);

                attribFileExportReinforcementSpacer.Update();
            }

            // Comes after the loop so the RowState checks above still see Added rows.
            DataSet.AcceptChanges();
        }

        public string GetName(Guid objectID)
        {
            // Reads only Tables[0]; with no matching ObjectID, First throws
            // InvalidOperationException.
            return this.DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == objectID).Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First<string>();
        }
    }
}
