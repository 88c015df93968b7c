/*
 * Loads rows of tabAttribProject and hands each one out as a CAttribProject. The constructors only
 * choose the select command. The indexer builds a fresh object from the requested row on every
 * access, so no instance is cached.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribProjectSet : CDbSet
	{
		public new CAttribProject this[int nIndex]
		{
			get
			{
				return (CAttribProject)GetObject(nIndex);
			}
		}

		internal override CDbTable GetObject(int nIndex)
		{
			CAttribProject obj = new CAttribProject(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}

		internal CAttribProjectSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribProjectSet(CDatabase Database)
			: base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribProjectSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// TableName is read here, so it must already hold tabAttribProject; then nCount = 10
			// gives "SELECT TOP 10 * FROM tabAttribProject".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		internal CAttribProjectSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribProject";
		}

	}
}
