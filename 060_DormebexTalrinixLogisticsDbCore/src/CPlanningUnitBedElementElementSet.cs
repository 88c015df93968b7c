/*
 * Lists the rows of viewPlanningUnitBedElementElement, the view that
 * CPlanningUnitBedElementElement maps. It wraps each row on demand and also exposes the ElementID
 * column of every loaded row as a plain list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlanningUnitBedElementElementSet : CDbSet
    {
        public CPlanningUnitBedElementElement this[int nIndex]
        {
            get
            {
                return (CPlanningUnitBedElementElement)GetObject(nIndex);
            }

        }
        internal override CDbTable GetObject(int nIndex)
        {
            // Wraps the row at nIndex in a fresh CPlanningUnitBedElementElement on every call.
            CPlanningUnitBedElementElement DbItem = new CPlanningUnitBedElementElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return DbItem;
        }

        internal CPlanningUnitBedElementElementSet(CDatabase Database,string csSqlCommand) : base(Database)
        {
            this.CommandText = csSqlCommand;
        }
        internal CPlanningUnitBedElementElementSet(CDatabase Database) : base(Database)
        {
            this.CommandText = "SELECT * FROM " + TableName;
        }
        internal CPlanningUnitBedElementElementSet(CDatabase Database, int nCount) : base(Database)
        {
            // With nCount 5 this produces SELECT TOP 5 * FROM viewPlanningUnitBedElementElement.
            this.CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CPlanningUnitBedElementElementSet(CDatabase Database,IDbCommand cmd) : base(Database)
        {
            this.objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName="viewPlanningUnitBedElementElement";
        }

        public List<Guid> ElementIDs
        {
            get
            {
                // Reads the ElementID cell of each row now held in DataSet.Tables[TableName], in
                // row order, converting each with GetSafeGuid. Duplicates are kept, so three rows
                // sharing one element yield that Guid three times.
                return DataSet.Tables[this.TableName].Rows.Cast<DataRow>().Select(item => CDbTools.GetSafeGuid(item["ElementID"])).ToList();
            }
        }
    }
}
