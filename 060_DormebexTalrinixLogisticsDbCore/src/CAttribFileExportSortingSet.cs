/*
 * Loads rows of tabAttribFileExportSorting into a DataSet and exposes each as a freshly built
 * CAttribFileExportSorting on every indexer access. The constructors pick the query, and Update
 * writes every row back before resetting all row states. GetName finds a row's Name by ObjectID.
 * SetSequenceAttributes copies the order number and sort direction of a given sorting object into
 * the loaded row with the same Type.
 */
using System;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    // class CAttribFileExportSortingSet
    //-------------------------------------------------------------------------
    public class CAttribFileExportSortingSet : CDbSet
    {
        //---------------------------------------------------------------------
        // properties
        //---------------------------------------------------------------------
        public new CAttribFileExportSorting this[int nIndex]
        {
            get
            {
                return (CAttribFileExportSorting)GetObject(nIndex);
            }
        }

        //---------------------------------------------------------------------
        // overriden members
        //---------------------------------------------------------------------
        internal override CDbTable GetObject(int nIndex)
        {
            // The wrapper is built with bPopulate true over the indexed DataRow of the table named
            // by TableName.
            CAttribFileExportSorting obj = new CAttribFileExportSorting(Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return obj;
        }

        //---------------------------------------------------------------------
        // consructors
        //---------------------------------------------------------------------
        internal CAttribFileExportSortingSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribFileExportSortingSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribFileExportSortingSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 3 this yields SELECT TOP 3 * FROM tabAttribFileExportSorting.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribFileExportSortingSet(CDatabase Database, IDbCommand cmd)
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

            TableName = "tabAttribFileExportSorting";
        }

        public void Update(bool IsNewTable)
        {
            // After this loop, AcceptChanges sets every row back to Unchanged, so a later call
            // does not see these rows as Added and write them as new a second time.
            for (int i = 0; i < Count; ++i)
            {
                CAttribFileExportSorting obj = this[i];
                // Rows of a new table or rows added since loading have IsPopulated cleared; all
                // others are flagged as changed before each row is written.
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
            // Returns the Name of the first row in the DataSet's first table whose ObjectID
            // matches; with no match, First throws InvalidOperationException.
            return
            DataSet.Tables[0].Rows.Cast<DataRow>()
                .Where(row => row.Field<Guid>("ObjectID") == objectID)
                .Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First();
        }

        /// <summary>
        /// Finds the loaded row whose Type equals sorting.Type and overwrites its OrderNr and
        /// SortAscDesc. For example, with rows of Type 0, 4 and 5 and a sorting of Type 4, OrderNr
        /// 2 and SortAscDesc -1, the second row receives 2 and -1. When no row has that Type,
        /// nothing changes.
        /// </summary>
        public void SetSequenceAttributes(CAttribFileExportSorting sorting)
        {
            for (int i = 0; i < Count; i++)
            {
                var row = GetDataRow(this[i]);

                // Type is read from the raw row through GetSafeInt rather than through the
                // wrapper's property.
                int Type = Dormebex.Talrinix.Logistics.DbTools.CDbTools.GetSafeInt(row["Type"]);

                if (Type == sorting.Type)
                {
                    // Writing into the DataRow itself makes the change visible to every wrapper
                    // the indexer builds afterwards, and moves an Unchanged row to Modified.
                    row["OrderNr"] = sorting.OrderNr;
                    row["SortAscDesc"] = sorting.SortAscDesc;
                    // Only the first row with that Type is updated; ObjectID, MainOrType and
                    // ReinfOrGird are not compared.
                    break;
                }
            }
        }
    }
}
