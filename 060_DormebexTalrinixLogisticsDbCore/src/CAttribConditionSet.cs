/*
 * Loads rows of tabAttribCondition as CAttribCondition objects. An internal constructor picks the
 * select text (caller SQL, all rows or the first nCount rows), and the typed indexer wraps each
 * row on demand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribConditionSet : CDbSet
    {

        new public CAttribCondition this [int nIndex]
        {
            get { return (CAttribCondition)GetObject (nIndex); }
        }
        override internal CDbTable GetObject (int nIndex)
        {
            // Builds a new populated wrapper on each read, so two reads of one index return
            // distinct objects.
            CAttribCondition obj = new CAttribCondition (Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribConditionSet (CDatabase Database, string csSqlCommand)
            : base (Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribConditionSet (CDatabase Database)
            : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribConditionSet (CDatabase Database, int nCount)
            : base (Database)
        {
            // nCount 0 gives "SELECT TOP 0 * FROM tabAttribCondition", which returns no rows.
            CommandText = String.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCondition";
        }
    }
}
