/*
 * Loads rows of tabAttribCSGobjectGeometry through a SQL command, either all rows, the first N
 * rows, caller SQL or a prepared command. It hands out each row wrapped as a
 * CAttribCSGobjectGeometry built from that DataRow with population requested.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
public class CAttribCSGobjectGeometrySet : CDbSet
{
	public CAttribCSGobjectGeometry this[int nIndex]
	{
		get
		{
			return (CAttribCSGobjectGeometry)GetObject(nIndex);
		}
	}
	internal override CDbTable GetObject(int nIndex)
	{
		CAttribCSGobjectGeometry geometry = new CAttribCSGobjectGeometry(Database, DataSet.Tables[TableName].Rows[nIndex], true);
		return geometry;
	}

	internal CAttribCSGobjectGeometrySet(CDatabase Database, string csSqlCommand)
		: base(Database)
	{
		CommandText = csSqlCommand;
	}

	public CAttribCSGobjectGeometrySet(CDatabase Database)
		: base(Database)
	{
		CommandText = "SELECT * FROM " + TableName;
	}
	internal CAttribCSGobjectGeometrySet(CDatabase Database, int nCount)
		: base(Database)
	{
		// With TableName set to tabAttribCSGobjectGeometry, nCount 10 gives SELECT TOP 10 * FROM
		// tabAttribCSGobjectGeometry.
		CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
	}
	internal CAttribCSGobjectGeometrySet(CDatabase Database, IDbCommand cmd)
		: base(Database)
	{
		objSelectCommand = cmd;
	}
	protected override void Init()
	{
		base.Init();
		// Table Iformation
		TableName = "tabAttribCSGobjectGeometry";
	}
}
}
