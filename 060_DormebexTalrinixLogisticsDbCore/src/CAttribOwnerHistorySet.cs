/*
 * Loads rows of tabAttribOwnerHistory through the CDbSet base and hands each one back wrapped as a
 * CAttribOwnerHistory. The constructors only choose the query text or command object. Init sets
 * the table name that both the built queries and GetObject read.
 */
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribOwnerHistorySet : CDbSet 
	{
		// Default - Item Property
		public CAttribOwnerHistory this[int nIndex]
		{
			get { return (CAttribOwnerHistory) GetObject(nIndex); }
		}
		// ein Objekt erzeugen und zur?ckliefern
		override internal CDbTable GetObject(int nIndex)
		{            
            // A new wrapper is built on every index access, so two reads of the same index give
            // two separate objects over the same DataRow.
            CAttribOwnerHistory dbItem = new CAttribOwnerHistory(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbItem;
		}
	
		// Konstruktor mit allen Parametern
		internal CAttribOwnerHistorySet(CDatabase Database, string csSqlCommand) : base (Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribOwnerHistorySet(CDatabase Database) : base(Database)
		{
			// string zusammensetzen
			CommandText = "SELECT * FROM " + TableName;
		}
		internal CAttribOwnerHistorySet(CDatabase Database, int nCount) : base(Database)
		{
			// string zusammensetzen
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
		}
		// Konstruktor mit allen Parametern
		internal CAttribOwnerHistorySet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// select command
			objSelectCommand = cmd;
		}

		override protected void Init()
		{
			base.Init();
            TableName = "tabAttribOwnerHistory";
		}		
	}
}
