/*
 * Selects rows from the viewCalendarWeekDays view and exposes each as a CViewCalendarWeekDay. A
 * constructor sets the query text, FillData runs Populate, and the indexer wraps a row by
 * position.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewCalendarWeekDaySet : CDbSet
	{
		#region Public Properties
		public CViewCalendarWeekDay this[int nIndex]
		{
			get { return (CViewCalendarWeekDay)GetObject(nIndex); }
		}
		#endregion Public Properties
		
		#region CDbSet overrides
		/// <summary>
		/// Wraps row nIndex of the table named TableName, building a new object on every call. The
		/// indexer relies on FillData having loaded that table first.
		/// </summary>
		internal override CDbTable GetObject(int nIndex)
		{
			CViewCalendarWeekDay Obj = new CViewCalendarWeekDay(Database, DataSet.Tables[TableName].Rows[nIndex],true);	
			return Obj;
		}
		#endregion CDbSet overrides
		
		#region Constructors
		public CViewCalendarWeekDaySet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}
		
		public CViewCalendarWeekDaySet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		
		public CViewCalendarWeekDaySet(CDatabase Database, int nCount) : base(Database)
		{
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
			TableName = "viewCalendarWeekDays";	
		}	
		#endregion CViewObject Overrides
	}
}
