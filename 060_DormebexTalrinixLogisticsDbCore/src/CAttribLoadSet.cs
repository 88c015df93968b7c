/*
 * Selects tabAttribLoad rows and returns each one as a CAttribLoad. The query is raw SQL, all
 * rows, the first nCount rows, or a command from the caller.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;
	public class CAttribLoadSet : CDbSet
	{
		public CAttribLoad this[int nIndex]
		{
			get
			{
				return (CAttribLoad)GetObject(nIndex);
			}
		}
		
		internal override CDbTable GetObject(int nIndex)
		{
			// Each index access builds a new populated CAttribLoad from the row.
			CAttribLoad dummy = new CAttribLoad(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dummy;
		}

		internal CAttribLoadSet(CDatabase Database, string csSqlCommand) : 
			base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribLoadSet(CDatabase Database) : 
			base(Database)
		{
			CommandText = "SELECT * " + 
				"FROM " +  TableName;	
		}

		internal CAttribLoadSet(CDatabase Database, int nCount) : 
			base(Database)
		{
			CommandText = string.Format("SELECT TOP {0} * " + 
				"FROM " +  TableName, nCount);
		}
        
		internal CAttribLoadSet(CDatabase Database, IDbCommand cmd) : 
			base(Database)
		{
			// The given command serves as the select, and CommandText is not set.
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribLoad";
		}
	}
}
