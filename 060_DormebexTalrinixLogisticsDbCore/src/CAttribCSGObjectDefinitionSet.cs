/*
 * Exposes rows of tabAttribCSGObjectDefinition as CAttribCSGObjectDefinition objects. The
 * constructor chooses the query: caller SQL, all rows, the first nCount rows or a ready
 * IDbCommand. The typed indexer then wraps DataSet.Tables[TableName].Rows[n] on each read.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCSGObjectDefinitionSet : CDbSet
    {
        new public CAttribCSGObjectDefinition this [int nIndex]
        {
            get { return (CAttribCSGObjectDefinition)GetObject (nIndex); }
        }
        override internal CDbTable GetObject (int nIndex)
        {
            // A fresh wrapper is built on every call with bPopulate true; an index outside the row
            // count throws from the DataRowCollection indexer.
            CAttribCSGObjectDefinition obj = new CAttribCSGObjectDefinition (Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribCSGObjectDefinitionSet (CDatabase Database, string csSqlCommand)
            : base (Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribCSGObjectDefinitionSet (CDatabase Database)
            : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribCSGObjectDefinitionSet (CDatabase Database, int nCount)
            : base (Database)
        {
            // The table name is joined into the format string before formatting, so nCount 5
            // yields "SELECT TOP 5 * FROM tabAttribCSGObjectDefinition".
            CommandText = String.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribCSGObjectDefinitionSet (CDatabase Database, IDbCommand cmd)
            : base (Database)
        {
            objSelectCommand = cmd;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCSGObjectDefinition";
        }
    }
}
