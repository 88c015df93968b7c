/*
 * Loads rows of tabAttribProjectStatus and returns each one as a new CAttribProjectStatus built
 * from the row at the given index. The constructors differ only in the select command they store.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{

	public class CAttribProjectStatusSet : CDbSet
	{
		public new CAttribProjectStatus this[int nIndex]
		{
			get
			{
				return (CAttribProjectStatus)GetObject(nIndex);
			}
		}

		internal override CDbTable GetObject(int nIndex)
		{

			CAttribProjectStatus obj = new CAttribProjectStatus(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}

		internal CAttribProjectStatusSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}

		/// <summary>
		/// Unlike the default constructors of the other two sets shown, this one is internal, so
		/// only this assembly can create it.
		/// </summary>
		internal CAttribProjectStatusSet(CDatabase Database)
			: base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribProjectStatusSet(CDatabase Database, int nCount)
			: base(Database)
		{
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribProjectStatus";
		}

	}
}
