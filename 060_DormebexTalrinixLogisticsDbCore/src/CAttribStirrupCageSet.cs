/*
 * Loads rows of tabAttribStirrupCage through the CDbSet base and returns each one by index as a
 * CAttribStirrupCage. Each constructor only decides which rows are fetched: all rows, the first N
 * rows, custom SQL text, or a prepared command.
 */
using System;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribStirrupCageSet : CDbSet
    {
        public CAttribStirrupCage this[int nIndex]
        {
            get { return (CAttribStirrupCage)GetObject(nIndex); }
        }

        /// <summary>
        /// A new wrapper is made over row nIndex on every call, and the loaded table is found by
        /// TableName.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribStirrupCage o = new CAttribStirrupCage(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        internal CAttribStirrupCageSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CAttribStirrupCageSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribStirrupCageSet(CDatabase Database, Int32 nCount)
            : base(Database)
        {
            // Only the count is a format argument. With nCount 10 the query reads SELECT TOP 10 *
            // FROM tabAttribStirrupCage.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribStirrupCageSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // A prepared command replaces the SQL text entirely; CommandText stays unset here.
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribStirrupCage";
        }

    }
}
