using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// The members of IObjectDataSource that each data source answers from its own tables.
	/// </summary>
	public abstract partial class BaseObjectDataSource
	{
		public abstract string ViewName { get; }

		public virtual string ObjectName { get; set; }

		public abstract DataTable SelectDistinct(string column, string criterion, string sort);

		public virtual DataTable GetDataTable(string tname)
		{
			return DataSet.Tables[tname];
		}

		public abstract int SelectCount(string criterion);

		public abstract DataRow[] GetRows(string filter);

		public abstract void ReloadData();
	}
}
