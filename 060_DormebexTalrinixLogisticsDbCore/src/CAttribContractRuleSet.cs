/*
 * Loads rows of tabAttribContractRule and returns each one as a CAttribContractRule. The
 * constructor decides the select: caller SQL, all rows, a TOP nCount query or a ready IDbCommand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribContractRuleSet : CDbSet
    {
        new public CAttribContractRule this [int nIndex]
        {
            get { return (CAttribContractRule)GetObject (nIndex); }
        }
        override internal CDbTable GetObject (int nIndex)
        {
            // Wraps the row at nIndex in a new populated object on every read.
            CAttribContractRule obj = new CAttribContractRule (Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribContractRuleSet (CDatabase Database, string csSqlCommand)
            : base (Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribContractRuleSet (CDatabase Database)
            : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribContractRuleSet (CDatabase Database, int nCount)
            : base (Database)
        {
            // For nCount 50 the command reads "SELECT TOP 50 * FROM tabAttribContractRule".
            CommandText = String.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribContractRuleSet (CDatabase Database, IDbCommand cmd)
            : base (Database)
        {
            // Keeps the given command object and does not assign CommandText.
            objSelectCommand = cmd;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribContractRule";
        }
    }
}
