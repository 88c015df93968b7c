/*
 * Loads and saves tabAttribFileExportReinforcementFilter rows as a set. Each constructor only
 * picks the select source: a caller's SQL, all rows, the first nCount rows or a given command. The
 * indexer wraps a row in a new filter object, and Update pushes each row back, then accepts the
 * DataSet's changes.
 */
using System;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	#region CAttribFileExportReinforcementFilterSet
	public class CAttribFileExportReinforcementFilterSet : CDbSet
	{
        new public CAttribFileExportReinforcementFilter this[ int nIndex ] 
		{
			// Each read builds a new wrapper; nIndex has to fall between 0 and Count minus 1.
			get { return (CAttribFileExportReinforcementFilter) GetObject(nIndex); }
		}
		
        internal override CDbTable GetObject(int nIndex)
		{
			CAttribFileExportReinforcementFilter dbTable = new CAttribFileExportReinforcementFilter(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbTable;
		}
	
		internal CAttribFileExportReinforcementFilterSet(CDatabase Database, string csSqlCommand) : base( Database )
		{
			CommandText = csSqlCommand;
		}

        public CAttribFileExportReinforcementFilterSet(CDatabase Database) : base( Database )
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		
        internal CAttribFileExportReinforcementFilterSet(CDatabase Database, int nCount) : base( Database )
		{
			// The count goes straight into the text: 10 yields "SELECT TOP 10 * FROM " followed by
			// the table name.
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

        internal CAttribFileExportReinforcementFilterSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            this.objSelectCommand = cmd;
        }

		protected override void Init()
		{
			base.Init(); // will call Schema
			TableName = "tabAttribFileExportReinforcementFilter";
		}
		
		#region Update
		
		public void Update(bool IsNewTable)
		{
			for (int i=0; i<Count; i++)
			{
				CAttribFileExportReinforcementFilter item = this[i];
				// IsNewTable forces the new-row path for every item; otherwise only rows still in
				// the Added state take it, and all others are marked changed.
				if (IsNewTable || GetDataRow(item).RowState == DataRowState.Added)
					item.IsPopulated = false;
				else 	
					item.SetChangedStatus(true);
				item.Update();
			}
			// Called once after all items are written, since it turns every row state to Unchanged
			// and would hide the Added rows the loop checks.
			DataSet.AcceptChanges();
		}
		#endregion
		
		#region GetName

        public string GetName(Guid objectID)
        {               
            // Takes the first row in the first table with a matching ObjectID and returns its Name
            // via GetSafeStringEmpty; no match makes First throw.
            var name = (from DataRow row in DataSet.Tables[0].Rows where row.Field<Guid>("ObjectID") == objectID select  CDbTools.GetSafeStringEmpty(row["Name"])).First();
            return name;
        }
		#endregion
    }
	#endregion
}
