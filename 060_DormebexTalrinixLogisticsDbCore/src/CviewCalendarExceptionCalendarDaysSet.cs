/*
 * Loads rows of the viewCalendarExceptionCalendarDays view and hands each out by index as a
 * read-only CviewCalendarExceptionCalendarDays; unlike the user sets, its constructors are public
 * and FillData runs the query.
 */
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
   public class CviewCalendarExceptionCalendarDaysSet : CDbSet
    {
        public CviewCalendarExceptionCalendarDays this[int nIndex]
        {
            get
            {
                return (CviewCalendarExceptionCalendarDays)GetObject(nIndex);
            }
        }

        /// <summary>
        /// Builds a new wrapper from row nIndex on every call, so the rows must be loaded first,
        /// for instance by FillData.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CviewCalendarExceptionCalendarDays viewCalendarExceptionCalendarDays = new CviewCalendarExceptionCalendarDays(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return viewCalendarExceptionCalendarDays;
        }

        public CviewCalendarExceptionCalendarDaysSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CviewCalendarExceptionCalendarDaysSet(CDatabase Database) : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// nCount becomes the TOP count of the query.
        /// </summary>
        public CviewCalendarExceptionCalendarDaysSet(CDatabase Database, int nCount) : base (Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// Public entry to the base Populate, which the caller runs after choosing a constructor.
        /// </summary>
        public void FillData()
        {
            Populate();
        }

        protected override void Init()
        {
            base.Init();

            TableName = "viewCalendarExceptionCalendarDays";
        }
    }
}
