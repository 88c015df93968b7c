/*
 * Loads rows of tabAttribPlanningLevel and exposes each one as a CAttribPlanningLevel through a
 * typed indexer, creating a new entity on every index read. Depending on the constructor, the
 * query comes from a caller-supplied SQL string, a full-table select, a TOP-count select or a
 * ready IDbCommand.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanningLevelSet : CDbSet
	{
		new public CAttribPlanningLevel this[int nIndex]
		{
			get
			{
				return (CAttribPlanningLevel)GetObject(nIndex);
			}
		}
		//----------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
			// Wraps the DataRow at nIndex with bPopulate true. An index outside the loaded rows
			// makes DataRowCollection throw IndexOutOfRangeException.
			CAttribPlanningLevel attribPlanningLevel = new CAttribPlanningLevel(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return attribPlanningLevel;
		}
		//----------------------------------------------
		internal CAttribPlanningLevelSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}
		//----------------------------------------------
		public CAttribPlanningLevelSet(CDatabase Database)
			: base(Database)
		{
			CommandText = @"SELECT * FROM " + this.TableName;
		}
		//----------------------------------------------
		internal CAttribPlanningLevelSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// nCount 10 yields "SELECT TOP 10 * FROM tabAttribPlanningLevel".
			CommandText = string.Format(@"SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		//----------------------------------------------
		internal CAttribPlanningLevelSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			objSelectCommand = cmd;
		}
		//----------------------------------------------
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribPlanningLevel";
		}

	}
}
