/*
 * Loads sets of CPlanningUnitElement rows from viewPlanningUnitElement. Beyond the usual
 * constructors it offers two filters: the valid rows of one planning unit, and all rows for one
 * element. The indexer builds a new object per read.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlanningUnitElementSet : CDbSet
    {
        public CPlanningUnitElement this[int nIndex]
        {
            get
            {
                return (CPlanningUnitElement)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CPlanningUnitElement result = new CPlanningUnitElement(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return result;
        }

        internal CPlanningUnitElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CPlanningUnitElementSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CPlanningUnitElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CPlanningUnitElementSet(CDatabase Database,Guid PlanningUnitID)
            : base(Database)
        {
            // Only rows with IsObjectValid = '1' are included; e.g. a unit with three rows, one
            // marked invalid, yields two.
            CommandText = "SELECT * FROM " + TableName + " WHERE (PlanningUnitID='" + PlanningUnitID + "') AND IsObjectValid = '1'";
        }

        internal CPlanningUnitElementSet(CDatabase Database, CElement element)
            : base(Database)
        {
            // No IsObjectValid condition applies here, so rows marked invalid are returned too;
            // element must not be null, since its ObjectID is read.
            CommandText = "SELECT * FROM " + TableName + " WHERE (ElementID='" + element.ObjectID + "')";
        }

        internal CPlanningUnitElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();

            TableName = "viewPlanningUnitElement";
        }
    }
}
