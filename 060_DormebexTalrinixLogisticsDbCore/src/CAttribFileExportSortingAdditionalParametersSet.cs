/*
 * Loads rows of tabAttribFileExportSortingAdditionalParameters into a DataSet and hands them out
 * as CAttribFileExportSortingAdditionalParameters objects. The constructors choose the query: a
 * given SQL text, the whole table, the first nCount rows, or a prepared command. The indexer
 * builds a fresh wrapper around the indexed row on every access. Update writes each row back and
 * then marks the DataSet as unchanged, and GetName looks up a row's Name by ObjectID.
 */
using System;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    // class CAttribFileExportSortingAdditionalParametersSet
    //-------------------------------------------------------------------------
    public class CAttribFileExportSortingAdditionalParametersSet : CDbSet
    {
        //---------------------------------------------------------------------
        // properties
        //---------------------------------------------------------------------
        public new CAttribFileExportSortingAdditionalParameters this[int nIndex]
        {
            get
            {
                // No wrapper is cached, so two reads of the same index give two distinct objects
                // over the same DataRow.
                return (CAttribFileExportSortingAdditionalParameters)GetObject(nIndex);
            }
        }

        //---------------------------------------------------------------------
        // overriden members
        //---------------------------------------------------------------------
        internal override CDbTable GetObject(int nIndex)
        {
            // Reads from the table named by TableName; an index outside 0 to Rows.Count - 1 throws
            // from the row collection.
            CAttribFileExportSortingAdditionalParameters obj = new CAttribFileExportSortingAdditionalParameters(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return obj;
        }

        //---------------------------------------------------------------------
        // consructors
        //---------------------------------------------------------------------
        internal CAttribFileExportSortingAdditionalParametersSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribFileExportSortingAdditionalParametersSet(CDatabase Database)
            : base(Database)
        {
            // The table name is read from TableName, the value that Init assigns.
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribFileExportSortingAdditionalParametersSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // TableName is joined into the format string before formatting, so for nCount 5 the
            // text becomes SELECT TOP 5 * FROM tabAttribFileExportSortingAdditionalParameters.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribFileExportSortingAdditionalParametersSet(CDatabase Database, IDbCommand cmd)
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

            TableName = "tabAttribFileExportSortingAdditionalParameters";
        }

        public void Update(bool IsNewTable)
        {
            for (int i = 0; i < Count; ++i)
            {
                CAttribFileExportSortingAdditionalParameters obj = this[i];
                // A row is treated as new when the caller marks the whole table as new or when its
                // DataRowState is Added; such rows have IsPopulated cleared, the rest are flagged
                // as changed, and each is then written by its own Update.
                if (IsNewTable || this.GetDataRow(obj).RowState == DataRowState.Added)
                {
                    obj.IsPopulated = false;
                }
                else
                {
                    obj.SetChangedStatus(true);
                }
                obj.Update();
            }

            // The DataRowState is changed to unchanged.
            DataSet.AcceptChanges();
        }

        public string GetName(Guid objectID)
        {
            // Scans the first table of the DataSet and returns the Name value of the first row
            // whose ObjectID matches. First throws InvalidOperationException when no row matches,
            // and Field<Guid> throws when ObjectID is DBNull.
            return
            DataSet.Tables[0].Rows.Cast<DataRow>()
                .Where(row => row.Field<Guid>("ObjectID") == objectID)
                .Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First();
        }
    }
}
