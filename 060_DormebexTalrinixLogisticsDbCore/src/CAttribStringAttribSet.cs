/*
 * Loads rows of tabAttribStringAttrib through the CDbSet base and exposes each one by index as a
 * CAttribStringAttrib. The constructors only set up the query: the whole table, a row count,
 * caller SQL, or a prepared command.
 */
using System;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribStringAttribSet : CDbSet
    {

        public CAttribStringAttrib this[int nIndex]
        {
            get { return (CAttribStringAttrib)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Every call wraps row nIndex in a new object, so changes made to one returned
            // instance are not held by the set itself.
            CAttribStringAttrib o = new CAttribStringAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        internal CAttribStringAttribSet(CDatabase Database, String csSqlCommand)
    : base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CAttribStringAttribSet(CDatabase Database)
    : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribStringAttribSet(CDatabase Database, Int32 nCount)
    : base(Database)
        {
            // The count fills {0} after the table name is joined on, so nCount 5 gives SELECT TOP
            // 5 * FROM tabAttribStringAttrib.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribStringAttribSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // The command is stored as the select command as it is, without any CommandText.
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribStringAttrib";
        }
    }
}
