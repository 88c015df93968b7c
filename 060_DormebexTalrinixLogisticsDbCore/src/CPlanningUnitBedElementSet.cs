/*
 * Set over viewPlanningUnitBedElement whose indexer turns each row into a CPlanningUnitBedElement.
 * The constructors only choose the query: the whole view, the first n rows, caller SQL, or a
 * caller-built command.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlanningUnitBedElementSet : CDbSet
    {
        public CPlanningUnitBedElement this[int nIndex]
        {
            get
            {
                return (CPlanningUnitBedElement)GetObject(nIndex);
            }

        }
        internal override CDbTable GetObject(int nIndex)
        {
            // Builds a new wrapper from the row at nIndex on each call, passing true for
            // bPopulate.
            CPlanningUnitBedElement DbItem = new CPlanningUnitBedElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return DbItem;
        }

        internal CPlanningUnitBedElementSet(CDatabase Database,string csSqlCommand) : base(Database)
        {
            this.CommandText = csSqlCommand;
        }
        internal CPlanningUnitBedElementSet(CDatabase Database) : base(Database)
        {
            this.CommandText = "SELECT * FROM " + TableName;
        }
        internal CPlanningUnitBedElementSet(CDatabase Database, int nCount) : base(Database)
        {
            this.CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CPlanningUnitBedElementSet(CDatabase Database,IDbCommand cmd) : base(Database)
        {
            // A supplied command is stored in objSelectCommand, and CommandText is left unset.
            this.objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName="viewPlanningUnitBedElement";
        }
    }
}
