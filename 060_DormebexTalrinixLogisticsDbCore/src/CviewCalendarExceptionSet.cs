/*
 * Loads rows of the viewCalendarException view and hands each out by index as a read-only
 * CviewCalendarException, with FillData as the public way to run the query.
 */
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
   public class CviewCalendarExceptionSet: CDbSet
    {
        public CviewCalendarException this[int nIndex]
        {
            get
            {
                return (CviewCalendarException)GetObject(nIndex);
            }
        }

        /// <summary>
        /// Wraps row nIndex of the loaded table in a new object on each call; the rows must be
        /// loaded first.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CviewCalendarException calendarException = new CviewCalendarException(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return calendarException;
        }

        public CviewCalendarExceptionSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CviewCalendarExceptionSet(CDatabase Database) : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// An nCount of 3 gives SELECT TOP 3 * FROM followed by TableName.
        /// </summary>
        public CviewCalendarExceptionSet(CDatabase Database, int nCount) : base (Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// Delegates to the base Populate.
        /// </summary>
        public void FillData()
        {
            Populate();
        }

        protected override void Init()
        {
            base.Init();

            TableName = "viewCalendarException";
        }
    }
}
