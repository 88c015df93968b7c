/*
 * Runs a select on tabAttribIntAttrib and returns each result row as a CAttribIntAttrib. The
 * constructor picks the query: raw SQL, all rows, the first nCount rows, or a given command.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System.Data;
	public class CAttribIntAttribSet : CDbSet
	{
		public CAttribIntAttrib this[int nIndex]
		{
			get
			{
				return (CAttribIntAttrib)GetObject(nIndex);
			}
		}
		
		internal override CDbTable GetObject(int nIndex)
		{
			// Builds a fresh populated object on every call, so edits to one returned instance are
			// not seen by another read of the same index.
			CAttribIntAttrib dummy = new CAttribIntAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dummy;
		}

		internal CAttribIntAttribSet(CDatabase Database, string csSqlCommand) : 
			base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribIntAttribSet(CDatabase Database) : 
			base(Database)
		{
			CommandText = "SELECT * " + 
				"FROM " +  TableName;	
		}

		internal CAttribIntAttribSet(CDatabase Database, int nCount) : 
			base(Database)
		{
			CommandText = string.Format("SELECT TOP {0} * " +
				"FROM " +  TableName, nCount);				
		}
        
		internal CAttribIntAttribSet(CDatabase Database, IDbCommand cmd) : 
			base(Database)
		{
			// The supplied command is used as it is, and CommandText is left unset.
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribIntAttrib";			
		}
	}
}
