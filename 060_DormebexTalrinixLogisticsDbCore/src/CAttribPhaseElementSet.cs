/*
 * Queries tabAttribPhaseElement through the CDbSet base and wraps each loaded row as a
 * CAttribPhaseElement on demand. The constructors only set the command text or command object.
 * Init supplies the table name that they and GetObject use.
 */
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPhaseElementSet : CDbSet 
	{
		// Default - Item Property
		public CAttribPhaseElement this[int nIndex]
		{
			get { return (CAttribPhaseElement) GetObject(nIndex); }
		}
		// ein Objekt erzeugen und zur?ckliefern
		override internal CDbTable GetObject(int nIndex)
		{			
			CAttribPhaseElement dbItem = new CAttribPhaseElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbItem;
		}
	
		// Konstruktor mit allen Parametern
		internal CAttribPhaseElementSet(CDatabase Database, string csSqlCommand) : base (Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribPhaseElementSet(CDatabase Database) : base(Database)
		{
			// string zusammensetzen
			CommandText = "SELECT * FROM " + TableName;
		}
		/// <summary>
		/// Only the count goes through the format placeholder; TableName is concatenated into the
		/// format string itself. For example, nCount 10 gives SELECT TOP 10 * FROM
		/// tabAttribPhaseElement.
		/// </summary>
		internal CAttribPhaseElementSet(CDatabase Database, int nCount) : base(Database)
		{
			// string zusammensetzen
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		// Konstruktor mit allen Parametern
		internal CAttribPhaseElementSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// select command
			objSelectCommand = cmd;
		}

		override protected void Init()
		{
			base.Init();
            TableName = "tabAttribPhaseElement";
		}		
	}
}
