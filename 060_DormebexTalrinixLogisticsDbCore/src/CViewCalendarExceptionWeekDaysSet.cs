/*
 * Loads rows of the viewCalendarExceptionWeekDays view into a set and hands each row out as a
 * CviewCalendarExceptionWeekDays object. A constructor picks the SELECT text, FillData runs
 * Populate, and the indexer then wraps the row at the given position in a new object each time it
 * is read.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CviewCalendarExceptionWeekDaysSet : CDbSet
	{
		#region Public Properties
		public CviewCalendarExceptionWeekDays this[int nIndex]
		{
			get { return (CviewCalendarExceptionWeekDays)GetObject(nIndex); }
		}
		#endregion Public Properties
		
		#region CDbSet overrides
		/// <summary>
		/// Each call builds a fresh wrapper, so two reads of the same index return different
		/// objects. An index past the last row makes the Rows indexer throw
		/// IndexOutOfRangeException.
		/// </summary>
		internal override CDbTable GetObject(int nIndex)
		{
			CviewCalendarExceptionWeekDays Obj = new CviewCalendarExceptionWeekDays(Database, DataSet.Tables[TableName].Rows[nIndex],true);	
			return Obj;
		}
		#endregion CDbSet overrides
		
		#region Constructors
		public CviewCalendarExceptionWeekDaysSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}
		
		public CviewCalendarExceptionWeekDaysSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		
		public CviewCalendarExceptionWeekDaysSet(CDatabase Database, int nCount) : base(Database)
		{
			// With nCount 5 the text becomes SELECT TOP 5 * FROM viewCalendarExceptionWeekDays.
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion Constructors
		
		#region Public Methods
		public void FillData()
		{
			Populate();
		}
		#endregion Public Methods
		
		#region CViewObject Overrides
		protected override void Init()
		{
			base.Init();	
			TableName = "viewCalendarExceptionWeekDays";	
		}	
		#endregion CViewObject Overrides
	}
}
