/*
 * Selects rows of tabAttribMaterialSurface and exposes each through the indexer as a new
 * CAttribMaterialSurface over the loaded DataRow; the query comes from the constructor used.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribMaterialSurfaceSet : CDbSet
	{
		public CAttribMaterialSurface this[int nIndex]
		{
			get
			{
				return (CAttribMaterialSurface)GetObject(nIndex);
			}
		}

		internal override CDbTable GetObject(int nIndex)
		{
			CAttribMaterialSurface o = new CAttribMaterialSurface(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return o;
		}

		internal CAttribMaterialSurfaceSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribMaterialSurfaceSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribMaterialSurfaceSet(CDatabase Database, int nCount) : base(Database)
		{
			// For nCount 20 this gives SELECT TOP 20 * FROM tabAttribMaterialSurface.
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		internal CAttribMaterialSurfaceSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// This path leaves CommandText unset and relies on the given command.
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribMaterialSurface";
		}
	}
}
