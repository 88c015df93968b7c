/*
 * Loads and saves tabAttribFileExportReinforcementPlacement rows as a set. The constructors differ
 * only in the select they set: a caller's SQL, all rows, the first nCount rows or a ready command.
 * The indexer wraps a row in a new placement object, and Update writes every row back, then
 * accepts the changes.
 */
using System;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region CAttribFileExportReinforcementPlacementSet
	public class CAttribFileExportReinforcementPlacementSet : CDbSet
	{
        new public CAttribFileExportReinforcementPlacement this[ int nIndex ] 
		{
			// A new wrapper is created per read; nIndex must stay between 0 and Count minus 1.
			get { return (CAttribFileExportReinforcementPlacement) GetObject(nIndex); }
		}
		
        internal override CDbTable GetObject(int nIndex)
		{
			CAttribFileExportReinforcementPlacement dbTable = new CAttribFileExportReinforcementPlacement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbTable;
		}
	
		internal CAttribFileExportReinforcementPlacementSet(CDatabase Database, string csSqlCommand) : base( Database )
		{
			CommandText = csSqlCommand;
		}

        public CAttribFileExportReinforcementPlacementSet(CDatabase Database) : base( Database )
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		
        internal CAttribFileExportReinforcementPlacementSet(CDatabase Database, int nCount) : base( Database )
		{
			// nCount is formatted into the SQL, so 3 gives "SELECT TOP 3 * FROM " and the table
			// name.
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

        internal CAttribFileExportReinforcementPlacementSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            this.objSelectCommand = cmd;
        }

		protected override void Init()
		{
			base.Init(); // will call Schema
			TableName = "tabAttribFileExportReinforcementPlacement";
		}
		
		#region Update
		
		public void Update(bool IsNewTable)
		{
			for (int i=0; i<Count; i++)
			{
				CAttribFileExportReinforcementPlacement item = this[i];
				// When IsNewTable is true, every item takes the new-row path; otherwise only rows
				// still Added do, and every other row is marked changed before its Update.
				if (IsNewTable || GetDataRow(item).RowState == DataRowState.Added)
					item.IsPopulated = false;
				else 	
					item.SetChangedStatus(true);
				item.Update();
			}
			// Stays after the loop because it marks every row Unchanged, which would defeat the
			// Added test for the remaining rows.
			DataSet.AcceptChanges();
		}
		#endregion
		
        #region GetName
        public string GetName(Guid objectID)
        {
            // Returns the Name of the first row in the first table with this ObjectID; First
            // throws if none matches.
            var name = (from DataRow row in DataSet.Tables[0].Rows where row.Field<Guid>("ObjectID") == objectID select CDbTools.GetSafeStringEmpty(row["Name"])).First();
            return name;
        }
        #endregion	
	}
	#endregion
}
