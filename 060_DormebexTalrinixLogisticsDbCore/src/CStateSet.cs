/*
 * Hands out rows of the viewState view as CState objects by index, loaded with whatever SQL text
 * the caller supplies. The constructors without SQL text throw NotSupportedException once the base
 * constructor has run, so only the SQL-text constructor yields a usable set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CStateSet : CDbSet
    {
        public CState this[int nIndex]
        {
            get
            {
                return (CState)GetObject(nIndex);
            }
        }

        /// <summary>
        /// Wraps row nIndex of the loaded table named TableName in a new CState on every call, so
        /// the rows must be filled first and repeated reads give separate objects.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CState state = new CState(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return state;
        }

        internal CStateSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CStateSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
            throw new NotSupportedException("Use StateMediator instead!");
        }

        internal CStateSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
            throw new NotSupportedException("Use StateMediator instead!");
        }

        internal CStateSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
            throw new NotSupportedException("Use StateMediator instead!");
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewState";
        }
    }
}
