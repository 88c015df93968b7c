/*
 * Loads rows of tabAttribConstObjInstObj as CAttribConstObjInstObj objects. The public constructor
 * selects all rows, and the internal ones take caller SQL, a row limit or a prepared IDbCommand.
 * The typed indexer hides the base indexer and wraps each row on demand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribConstObjInstObjSet : CDbSet
    {
        new public CAttribConstObjInstObj this [int nIndex]
        {
            get { return (CAttribConstObjInstObj)GetObject (nIndex); }
        }
        override internal CDbTable GetObject (int nIndex)
        {
            // Makes a new populated wrapper per read; an out-of-range nIndex throws.
            CAttribConstObjInstObj obj = new CAttribConstObjInstObj (Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribConstObjInstObjSet (CDatabase Database, string csSqlCommand)
            : base (Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribConstObjInstObjSet (CDatabase Database)
            : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribConstObjInstObjSet (CDatabase Database, int nCount)
            : base (Database)
        {
            // nCount 25 produces "SELECT TOP 25 * FROM tabAttribConstObjInstObj".
            CommandText = String.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribConstObjInstObjSet (CDatabase Database, IDbCommand cmd)
            : base (Database)
        {
            objSelectCommand = cmd;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribConstObjInstObj";
        }
    }
}
