/*
 * Wraps the rows of the viewPlan view as an indexable set of CPlan objects. Each constructor only
 * decides which query the base set will run: the whole view, the first n rows, caller-supplied
 * SQL, or a caller-built command.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CPlanSet.
    /// </summary>
    /// 
    public class CPlanSet : CDbSet
    {
        public CPlan this[int nIndex]
        {
            get
            {
                return (CPlan)GetObject(nIndex);
            }

        }
        internal override CDbTable GetObject(int nIndex)
        {
            // A new CPlan is built from the row at nIndex on every call, so indexing the same
            // position twice yields two distinct wrapper objects.
            CPlan DbItem = new CPlan(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return DbItem;
        }

        internal CPlanSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            this.CommandText = csSqlCommand;
        }
        internal CPlanSet(CDatabase Database)
            : base(Database)
        {
            this.CommandText = "SELECT * FROM " + TableName;
        }

        internal CPlanSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // TableName is joined into the format string before formatting, so with nCount 10 the
            // text is SELECT TOP 10 * FROM viewPlan.
            this.CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CPlanSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            this.objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "viewPlan";
        }
    }
}
