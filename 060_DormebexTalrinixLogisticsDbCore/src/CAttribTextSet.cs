/*
 * Loads rows of tabAttribText through the CDbSet base and exposes each one by index as a
 * CAttribText. Each constructor only picks the selection: every row, the first N rows, caller SQL
 * text, or a prepared command.
 */
using System;

using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribTextSet : CDbSet
    {
        public CAttribText this[int nIndex]
        {
            // The cast is always valid because GetObject here only ever builds CAttribText
            // objects.
            get { return (CAttribText)GetObject(nIndex); }
        }
        /// <summary>
        /// GetObject
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // A fresh wrapper is made over row nIndex on every call, with true passed for
            // bPopulate. An index outside the loaded rows fails in the DataRowCollection lookup.
            CAttribText o = new CAttribText(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return o;
        }

        /// <summary>
        /// Constructor CAttribTextSet
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="csSqlCommand"></param>
        internal CAttribTextSet(CDatabase Database, String csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        /// <summary>
        /// constructor CAttribTextSet
        /// </summary>
        /// <param name="Database"></param>
        public CAttribTextSet(CDatabase Database)
            : base(Database)
        {
            // TableName must already hold tabAttribText when this line runs; Init is what sets it.
            CommandText = "SELECT * FROM " + TableName;
        }
        /// <summary>
        /// constructor CAttribTextSet
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="nCount"></param>
        internal CAttribTextSet(CDatabase Database, Int32 nCount)
            : base(Database)
        {
            // Formatting happens after the table name is joined on, so nCount 100 gives SELECT TOP
            // 100 * FROM tabAttribText.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribTextSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // On this path the prepared command is used as the select command, and CommandText is
            // not set.
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribText";
        }
    }
}
