/*
 * Loads rows of tabAttribCommunicationApp and hands each one out as a CAttribCommunicationApp. The
 * constructor picks the select command: caller SQL, all rows, the first nCount rows or a prepared
 * IDbCommand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCommunicationAppSet : CDbSet
    {
        new public CAttribCommunicationApp this [int nIndex]
        {
            get { return (CAttribCommunicationApp)GetObject (nIndex); }
        }
        override internal CDbTable GetObject (int nIndex)
        {
            // Each indexer read builds a new wrapper around the row at nIndex, populated from that
            // row; an index outside the loaded rows throws.
            CAttribCommunicationApp obj = new CAttribCommunicationApp (Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribCommunicationAppSet (CDatabase Database, string csSqlCommand)
            : base (Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribCommunicationAppSet (CDatabase Database)
            : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribCommunicationAppSet (CDatabase Database, int nCount)
            : base (Database)
        {
            // With nCount 10 the text becomes "SELECT TOP 10 * FROM tabAttribCommunicationApp".
            CommandText = String.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribCommunicationAppSet (CDatabase Database, IDbCommand cmd)
            : base (Database)
        {
            // This constructor stores the command object itself and does not assign CommandText.
            objSelectCommand = cmd;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCommunicationApp";
        }
    }
}
