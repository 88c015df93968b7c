using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Set over tabAttribPlan; its row type is built from each DataRow by the indexer, and no
	/// single-row wrapper is defined in this file.
	/// </summary>
	public class CAttribPlanSet : CDbSet
	{
		public CAttribPlan this[int nIndex]
		{
			get { return (CAttribPlan) GetObject( nIndex ); }
		}

		internal override CDbTable GetObject(int nIndex)
		{
            CAttribPlan obj = new CAttribPlan( Database, DataSet.Tables[TableName].Rows[nIndex], true );
			return obj;
		}

		internal CAttribPlanSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribPlanSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " +  TableName;
		}

		internal CAttribPlanSet(CDatabase Database, int nCount) : base(Database)
		{
			// nCount becomes TOP in the SQL without any ORDER BY.
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		internal CAttribPlanSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribPlan";
		}
	}
}
