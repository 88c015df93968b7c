/*
 * Loads rows of tabAttribCrossSectionVar as CAttribCrossSectionVar objects. Depending on the
 * constructor, the select comes from caller SQL, all rows, a TOP nCount query or a supplied
 * IDbCommand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCrossSectionVarSet : CDbSet
    {
        new public CAttribCrossSectionVar this [int nIndex]
        {
            get { return (CAttribCrossSectionVar)GetObject (nIndex); }
        }
        override internal CDbTable GetObject (int nIndex)
        {
            // Builds a fresh populated wrapper on each indexer read; nIndex must lie within the
            // loaded row count.
            CAttribCrossSectionVar obj = new CAttribCrossSectionVar (Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribCrossSectionVarSet (CDatabase Database, string csSqlCommand)
            : base (Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribCrossSectionVarSet (CDatabase Database)
            : base (Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribCrossSectionVarSet (CDatabase Database, int nCount)
            : base (Database)
        {
            // nCount 1 yields "SELECT TOP 1 * FROM tabAttribCrossSectionVar", which returns at
            // most one row.
            CommandText = String.Format ("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribCrossSectionVarSet (CDatabase Database, IDbCommand cmd)
            : base (Database)
        {
            // Stores the supplied command object directly and does not assign CommandText.
            objSelectCommand = cmd;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCrossSectionVar";
        }
    }
}
