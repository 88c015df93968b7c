/*
 * Queries tabAttribPhase through the CDbSet base and turns each loaded row into a CAttribPhase
 * when it is indexed. The constructors differ only in how the select is formed, and Init supplies
 * the table name they read.
 */
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPhaseSet : CDbSet 
	{
		// Default - Item Property
		public CAttribPhase this[int nIndex]
		{
			get { return (CAttribPhase) GetObject(nIndex); }
		}
		// ein Objekt erzeugen und zur?ckliefern
		override internal CDbTable GetObject(int nIndex)
		{			
            CAttribPhase dbItem = new CAttribPhase(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbItem;
		}
	
		// Konstruktor mit allen Parametern
		internal CAttribPhaseSet(CDatabase Database, string csSqlCommand) : base (Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribPhaseSet(CDatabase Database) : base(Database)
		{
			// string zusammensetzen
			CommandText = "SELECT * FROM " + TableName;
		}
		/// <summary>
		/// The count is inserted into the SQL as written; for example, nCount 5 gives SELECT TOP 5
		/// * FROM tabAttribPhase.
		/// </summary>
		internal CAttribPhaseSet(CDatabase Database, int nCount) : base(Database)
		{
			// string zusammensetzen
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
		}
		// Konstruktor mit allen Parametern
		internal CAttribPhaseSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// select command
			objSelectCommand = cmd;
		}

		override protected void Init()
		{
			base.Init();
            TableName = "tabAttribPhase";
		}		
	}
}
