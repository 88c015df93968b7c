#if !__MOBILE__
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCalendarSet : CDbSet
    {

        public CAttribCalendar this[int nIndex]
        {
            get
            {
                return (CAttribCalendar)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribCalendar CAttribCalendar = new CAttribCalendar(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return CAttribCalendar;
        }

        internal CAttribCalendarSet(CDatabase Database,
                       string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribCalendarSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribCalendarSet(CDatabase Database,
                   int nCount)
            : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribCalendar";
        }

    }
}
#endif
