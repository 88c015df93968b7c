/*
 * Queries tabAttribPlanElement through the CDbSet base and wraps each loaded row as a
 * CAttribPlanElement when indexed. The constructors only set the command text or command object,
 * and Init supplies the table name.
 */
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanElementSet : CDbSet 
	{
		// Default - Item Property
		public CAttribPlanElement this[int nIndex]
		{
			get { return (CAttribPlanElement) GetObject(nIndex); }
		}
		// ein Objekt erzeugen und zur?ckliefern
		override internal CDbTable GetObject(int nIndex)
		{
			CAttribPlanElement dbItem = new CAttribPlanElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbItem;
		}
	
		// Konstruktor mit allen Parametern
		internal CAttribPlanElementSet(CDatabase Database, string csSqlCommand) : base (Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribPlanElementSet(CDatabase Database) : base(Database)
		{
			// string zusammensetzen
			CommandText = "SELECT * FROM " + TableName;
		}
		/// <summary>
		/// Only the count is a format argument; the table name is concatenated into the format
		/// string. For example, nCount 3 gives SELECT TOP 3 * FROM tabAttribPlanElement.
		/// </summary>
		internal CAttribPlanElementSet(CDatabase Database, int nCount) : base(Database)
		{
			// string zusammensetzen
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		// Konstruktor mit allen Parametern
		internal CAttribPlanElementSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// select command
			objSelectCommand = cmd;
		}

		override protected void Init()
		{
			base.Init();
			TableName = "tabAttribPlanElement";
		}
	}
}
