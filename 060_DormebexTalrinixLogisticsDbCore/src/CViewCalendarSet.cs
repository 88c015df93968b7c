/*
 * Queries the viewCalendar view and hands out its rows one at a time as CViewCalendar objects. The
 * constructor only sets the command text. Nothing is read until FillData calls Populate, after
 * which the indexer wraps rows from DataSet by position.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewCalendarSet : CDbSet
	{
		#region Public Properties
		public CViewCalendar this[int nIndex]
		{
			get { return (CViewCalendar)GetObject(nIndex); }
		}
		#endregion Public Properties
		
		#region CDbSet overrides
		internal override CDbTable GetObject(int nIndex)
		{
			CViewCalendar Obj = new CViewCalendar(Database, DataSet.Tables[TableName].Rows[nIndex],true);	
			return Obj;
		}
		#endregion CDbSet overrides
		
		#region Constructors
		public CViewCalendarSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}
		
		public CViewCalendarSet(CDatabase Database) : base(Database)
		{
			// The query reads TableName when this body runs, after the base constructor, so it
			// contains the name Init sets only if Init has already run by then.
			CommandText = "SELECT * FROM " + TableName;
		}
		
		public CViewCalendarSet(CDatabase Database, int nCount) : base(Database)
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
			TableName = "viewCalendar";	
		}	
		#endregion CViewObject Overrides
	}
}
