/*
 * Gives positional access to rows of tabAttribReinforcement. The constructors decide which SQL
 * text or command object fetches the rows, and Init fixes the table name they use. The indexer
 * wraps the DataRow at a given index in a new CAttribReinforcement each time it is read.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Converters;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribReinforcementSet : CDbSet
    {
        public CAttribReinforcement this[int nIndex]
        {
            get
            {
                return (CAttribReinforcement)GetObject(nIndex);
            }
        }
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribReinforcement temp = new CAttribReinforcement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return temp;
        }

        internal CAttribReinforcementSet(CDatabase Database, string csSqlCommand) : base (Database)
        {
            CommandText = csSqlCommand;
        }
        // constructor with select all
        public CAttribReinforcementSet(CDatabase Database) : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        internal CAttribReinforcementSet(CDatabase Database, int nCount) : base(Database)
        {
            // nCount goes into the TOP clause; for example 3 gives SELECT TOP 3 * FROM
            // tabAttribReinforcement.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribReinforcementSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribReinforcement";
        }
    }

}
