/*
 * Loads viewFreeAttrib rows into a DataSet using the SQL given to the chosen constructor and wraps
 * each row as a CFreeAttrib on demand through the indexer.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	
	public class CFreeAttribSet :CDbSet 
	{

		public new CFreeAttrib this[int nIndex]  
		{ 
			get { return (CFreeAttrib)GetObject( nIndex ); }
		}
		
		internal override CDbTable GetObject(int nIndex)
		{
			// Every indexer read builds a new CFreeAttrib over a row of the table named by
			// TableName, so the index must be within that table's rows.
			CFreeAttrib freeattrib = new CFreeAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return freeattrib;
		}

		internal CFreeAttribSet(CDatabase Database, string   csSqlCommand) 
			: base(Database)
		{ 
			this.CommandText = csSqlCommand; 
		} 

		internal CFreeAttribSet(CDatabase Database) 
			: base(Database)
		{ 
			this.CommandText = "SELECT * FROM " + TableName; 
		} 

		internal CFreeAttribSet(CDatabase Database, int nCount) 
			: base(Database)
		{ 
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); 
		} 

		internal CFreeAttribSet(CDatabase Database, IDbCommand cmd) 
			: base(Database)
		{ 
			this.objSelectCommand = cmd; 
		} 

		
		protected override void Init()
		{
			base.Init();
			TableName     = "viewFreeAttrib"; 
		}
	}
}
