/*
 * Selects rows from viewCommunicationApp and returns each as a CViewCommunicationApp built from
 * its DataRow. Its constructors are internal and only set the query text.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewCommunicationAppSet : CDbSet
	{
		#region Public Properties
		public CViewCommunicationApp this[int nIndex]
		{
			get { return (CViewCommunicationApp)GetObject(nIndex); }
		}
		#endregion Public Properties
		
		#region CDbSet overrides
		/// <summary>
		/// Each index read creates a new CViewCommunicationApp, so its cached
		/// AttribCommunicationApp is not shared between two reads of the same row.
		/// </summary>
		internal override CDbTable GetObject(int nIndex)
		{
			CViewCommunicationApp Obj = new CViewCommunicationApp(Database, DataSet.Tables[TableName].Rows[nIndex],true);	
			return Obj;
		}
		#endregion CDbSet overrides
		
		#region Constructors
		internal CViewCommunicationAppSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}
		
		internal CViewCommunicationAppSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		
		internal CViewCommunicationAppSet(CDatabase Database, int nCount) : base(Database)
		{
			// With nCount 20 the text becomes SELECT TOP 20 * FROM viewCommunicationApp.
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion Constructors
		
		#region CViewObject Overrides
		protected override void Init()
		{
			base.Init();	
			TableName = "viewCommunicationApp";	
		}	
		#endregion CViewObject Overrides
	}
}
