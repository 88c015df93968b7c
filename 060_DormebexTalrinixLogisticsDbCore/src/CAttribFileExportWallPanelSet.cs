/*
 * Loads rows of tabAttribFileExportWallPanel into a DataSet and hands each out as a
 * CAttribFileExportWallPanel built anew on every indexer access. The constructors pick the query:
 * a given SQL text, the whole table, the first nCount rows, or a prepared command. Update writes
 * each row back and then resets all row states. GetName reads a row's Name by ObjectID.
 */
using System;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    // class CAttribFileExportWallPanelSet
    //-------------------------------------------------------------------------
    public class CAttribFileExportWallPanelSet : CDbSet
    {
        //---------------------------------------------------------------------
        // properties
        //---------------------------------------------------------------------
        public new CAttribFileExportWallPanel this[int nIndex]
        {
            get
            {
                // Each read of an index builds a new wrapper, so changes to one wrapper object are
                // not seen through another obtained for the same index.
                return (CAttribFileExportWallPanel)GetObject(nIndex);
            }
        }

        //---------------------------------------------------------------------
        // overriden members
        //---------------------------------------------------------------------
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribFileExportWallPanel obj = new CAttribFileExportWallPanel(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return obj;
        }

        //---------------------------------------------------------------------
        // consructors
        //---------------------------------------------------------------------
        internal CAttribFileExportWallPanelSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribFileExportWallPanelSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribFileExportWallPanelSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 10 the text becomes SELECT TOP 10 * FROM tabAttribFileExportWallPanel.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribFileExportWallPanelSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        //---------------------------------------------------------------------
        // overriden methods
        //---------------------------------------------------------------------

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribFileExportWallPanel";
        }

        public void Update(bool IsNewTable)
        {
            for (int i = 0; i < Count; ++i)
            {
                // The wrapper is created here, and the row state is taken from its DataRow through
                // GetDataRow.
                CAttribFileExportWallPanel obj = this[i];
                // As in the sorting sets, a row added since loading is written as new even when
                // IsNewTable is false.
                if (IsNewTable || GetDataRow(obj).RowState == DataRowState.Added)
                {
                    // Clearing IsPopulated marks the row for writing as new.
                    obj.IsPopulated = false;
                }
                else
                {
                    // Rows that already existed are flagged as changed so that Update writes their
                    // current values.
                    obj.SetChangedStatus(true);
                }
                obj.Update();
            }
            // Resets every row to Unchanged once all are written, so a second Update does not
            // treat the same rows as Added again.
            DataSet.AcceptChanges();
        }

        public string GetName(Guid objectID)
        {
            // Matches on ObjectID in the DataSet's first table and returns the Name of the first
            // hit; First throws InvalidOperationException when none matches.
            return
            DataSet.Tables[0].Rows.Cast<DataRow>()
                .Where(row => row.Field<Guid>("ObjectID") == objectID)
                .Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First();
        }
    }
}
