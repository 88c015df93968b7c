/*
 * Loads sets of read-only CPlanningUnit objects from viewPlanningUnit, using given SQL, all rows,
 * the first n rows, or a prepared command. A new CPlanningUnit is created from the stored DataSet
 * row each time the indexer is read.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlanningUnitSet : CDbSet
    {
        public CPlanningUnit this[int nIndex]
        {
            get
            {
                return (CPlanningUnit)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CPlanningUnit result = new CPlanningUnit(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return result;
        }

         internal CPlanningUnitSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CPlanningUnitSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CPlanningUnitSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 5 the text becomes SELECT TOP 5 * FROM viewPlanningUnit.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CPlanningUnitSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }


        protected override void Init()
        {
            base.Init();
            TableName = "viewPlanningUnit";
        }
    }
}
