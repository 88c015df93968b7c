/*
 * Queries tabAttribPlan through the CDbSet base and wraps each loaded row as a CAttribPlan when
 * indexed. The constructors only choose the select, and Init supplies the table name.
 */
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanSet : CDbSet 
	{
		// Default - Item Property
		public CAttribPlan this[int nIndex]
		{
			get { return (CAttribPlan) GetObject(nIndex); }
		}
		// ein Objekt erzeugen und zur?ckliefern
		override internal CDbTable GetObject(int nIndex)
		{
			// Each wrapper built here starts with no cached matrix, so it constructs a fresh
			// CMatrix from the row's bytes on its first Matrix read.
			CAttribPlan dbItem = new CAttribPlan(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbItem;
		}
	
		// Konstruktor mit allen Parametern
		internal CAttribPlanSet(CDatabase Database, string csSqlCommand) : base (Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribPlanSet(CDatabase Database) : base(Database)
		{
			// string zusammensetzen
			CommandText = "SELECT * FROM " + TableName;
		}
		internal CAttribPlanSet(CDatabase Database, int nCount) : base(Database)
		{
			// string zusammensetzen
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
		}
		// Konstruktor mit allen Parametern
		internal CAttribPlanSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// select command
			objSelectCommand = cmd;
		}

		override protected void Init()
		{
			base.Init();
			TableName = "tabAttribPlan";
		}
	}
}
