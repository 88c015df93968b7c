/*
 * Loads and saves tabAttribFileExportReinforcementBundling rows as a set. The constructors only
 * choose the select: a caller's SQL, all rows, the first nCount rows or a prepared command. The
 * indexer wraps a row in a new record object, and Update writes every row back before accepting
 * the DataSet's changes.
 */
using System;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	#region CAttribFileExportReinforcementBundlingSet
	public class CAttribFileExportReinforcementBundlingSet : CDbSet
	{
        new public CAttribFileExportReinforcementBundling this[ int nIndex ] 
		{
			// Creates a new wrapper on every read; nIndex must lie between 0 and Count minus 1.
			get { return (CAttribFileExportReinforcementBundling) GetObject(nIndex); }
		}
		
        internal override CDbTable GetObject(int nIndex)
		{
			CAttribFileExportReinforcementBundling dbTable = new CAttribFileExportReinforcementBundling(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbTable;
		}
	
		internal CAttribFileExportReinforcementBundlingSet(CDatabase Database, string csSqlCommand) : base( Database )
		{
			CommandText = csSqlCommand;
		}

        public CAttribFileExportReinforcementBundlingSet(CDatabase Database) : base( Database )
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		
        internal CAttribFileExportReinforcementBundlingSet(CDatabase Database, int nCount) : base( Database )
		{
			// nCount is written into the SQL text, e.g. 5 gives "SELECT TOP 5 * FROM " followed by
			// the table name.
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

        internal CAttribFileExportReinforcementBundlingSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            this.objSelectCommand = cmd;
        }

		protected override void Init()
		{
			base.Init(); // will call Schema
			TableName = "tabAttribFileExportReinforcementBundling";
		}
		
		#region Update
		
		public void Update(bool IsNewTable)
		{
			for (int i=0; i<Count; i++)
			{
				CAttribFileExportReinforcementBundling item = this[i];
				// New rows, or all rows when IsNewTable is true, get IsPopulated cleared; the rest
				// are marked changed before the item's own Update.
				if (IsNewTable || GetDataRow(item).RowState == DataRowState.Added)
					item.IsPopulated = false;
				else 	
					item.SetChangedStatus(true);
				item.Update();
			}
			// Must stay after the loop: it resets every row to Unchanged, and the Added check
			// above needs the original states.
			DataSet.AcceptChanges();
		}
		#endregion
		
		#region GetName
        public string GetName(Guid objectID)
        {               
            // Returns the Name column of the first row in the first table whose ObjectID matches.
            // First throws InvalidOperationException when no row matches.
            var name = (from DataRow row in DataSet.Tables[0].Rows where row.Field<Guid>("ObjectID") == objectID select  CDbTools.GetSafeStringEmpty(row["Name"])).First();
            return name;
        }
		#endregion
    }
	#endregion
}
