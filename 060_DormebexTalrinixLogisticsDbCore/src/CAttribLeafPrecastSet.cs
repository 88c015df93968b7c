/*
 * Selects tabAttribLeafPrecast rows and returns each one as a CAttribLeafPrecast. The constructor
 * picks the query: raw SQL, all rows, the first nCount rows, or a prepared command.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;
	public class CAttribLeafPrecastSet : CDbSet
	{
		public CAttribLeafPrecast this[int nIndex]
		{
			get
			{
				return (CAttribLeafPrecast)GetObject(nIndex);
			}
		}
		
		internal override CDbTable GetObject(int nIndex)
		{
			// Builds a new populated object on every call, so edits to one are not seen by another
			// read.
			CAttribLeafPrecast dummy = new CAttribLeafPrecast(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dummy;
		}

		internal CAttribLeafPrecastSet(CDatabase Database, string csSqlCommand) : 
			base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribLeafPrecastSet(CDatabase Database) : 
			base(Database)
		{
			CommandText = "SELECT * " + 
				"FROM " +  TableName;	
		}

		internal CAttribLeafPrecastSet(CDatabase Database, int nCount) : 
			base(Database)
		{
			// For nCount 3 the query is SELECT TOP 3 * FROM tabAttribLeafPrecast.
			CommandText = string.Format("SELECT TOP {0} * " + 
				"FROM " +  TableName, nCount);
		}
        
		internal CAttribLeafPrecastSet(CDatabase Database, IDbCommand cmd) : 
			base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribLeafPrecast";
		}
	}
}
