#if !__MOBILE__
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Types;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// -----------------------------------------------------------------------------
	/// <summary>
	///   CAttribBendingShapeSet
	/// </summary>
	/// -----------------------------------------------------------------------------
	public class CAttribBendingShapeSet : CDbSet
	{
		public CAttribBendingShape this[int nIndex]
		{
			get
			{
				return (CAttribBendingShape)GetObject(nIndex);
			}
		}

		internal override CDbTable GetObject(int nIndex)
		{
			CAttribBendingShape CAttribBendingShape = new CAttribBendingShape(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return CAttribBendingShape;
		}

		internal CAttribBendingShapeSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribBendingShapeSet(CDatabase Database)
			: base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribBendingShapeSet(CDatabase Database, int nCount)
			: base(Database)
		{
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		internal CAttribBendingShapeSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			this.objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribBendingShape";
		}
	}
}
#endif
