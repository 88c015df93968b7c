/*
 * Loads sets of read-only CPhase objects from viewPhase, using given SQL, all rows, the first n
 * rows, or a prepared command. The indexer builds a new CPhase from the stored DataSet row on
 * every read.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPhaseSet : CDbSet
    {
        public CPhase this[int nIndex]
        {
            get
            {
                return (CPhase)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Requires the DataSet to be filled; an index outside its rows throws.
            CPhase result = new CPhase(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return result;
        }

        internal CPhaseSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CPhaseSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CPhaseSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CPhaseSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewPhase";
        }
    }
}
