/*
 * Wraps rows of viewDataExport as CDataExport objects, built on demand by index from the DataSet
 * table named by TableName. Only the constructor that takes an SQL string yields a set; the other
 * constructors throw NotSupportedException after partial setup.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CDataExportSet :CDbSet 
	{

		public new CDataExport this[int nIndex]  
		{ 
			get { return (CDataExport)GetObject( nIndex ); }
		}
		
		internal override CDbTable GetObject(int nIndex)
		{
			// Each indexer read builds a new CDataExport over the row, so two reads of the same
			// index give two separate objects.
			CDataExport dataExport = new CDataExport(this.Database, this.DataSet.Tables[TableName].Rows[nIndex], true);
			return dataExport;
		}

		internal CDataExportSet(CDatabase Database, string   csSqlCommand) 
			: base(Database)
		{ 
			this.CommandText = csSqlCommand; 
		} 

		internal CDataExportSet(CDatabase Database) 
			: base(Database)
		{ 
			this.CommandText = "SELECT * FROM " + TableName; 
			throw new NotSupportedException("Use StateMediator instead!");
		} 


		internal CDataExportSet(CDatabase Database, int nCount) 
			: base(Database)
		{ 
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); 
			throw new NotSupportedException("Use StateMediator instead!");
		} 

		internal CDataExportSet(CDatabase Database, IDbCommand cmd) 
			: base(Database)
		{ 
			this.objSelectCommand = cmd; 
			throw new NotSupportedException("Use StateMediator instead!");
		} 

		
		protected override void Init()
		{
		    base.Init();	
			TableName     = "viewDataExport"; 
		}

	}
}
