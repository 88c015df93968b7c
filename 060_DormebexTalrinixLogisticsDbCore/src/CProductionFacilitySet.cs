/*
 * Queries viewProductionFacility and hands out CProductionFacility wrappers by index. Besides
 * full, TOP n, custom-SQL and prepared-command queries, it can select the facilities with one
 * given ObjectID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CProductionFacilitySet.
    /// </summary>
    /// 
    public class CProductionFacilitySet : CDbSet
    {
        public CProductionFacility this[int nIndex]
        {
            get
            {
                return (CProductionFacility)GetObject(nIndex);
            }

        }
        internal override CDbTable GetObject(int nIndex)
        {
            // A new wrapper with bPopulate true is built from the indexed row on every call.
            CProductionFacility DbItem = new CProductionFacility(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return DbItem;
        }

        internal CProductionFacilitySet(CDatabase Database,string csSqlCommand) : base(Database)
        {
            this.CommandText = csSqlCommand;
        }
        internal CProductionFacilitySet(CDatabase Database) : base(Database)
        {
            this.CommandText = "SELECT * FROM " + TableName;
        }
        internal CProductionFacilitySet(CDatabase Database, int nCount) : base(Database)
        {
            this.CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CProductionFacilitySet(CDatabase Database,Guid ObjectID) : base(Database)
        {
            // The Guid is written in its default hyphenated string form between single quotes, so
            // the query returns only the rows whose ObjectID equals it.
            this.CommandText = "SELECT * FROM " + TableName + " WHERE (ObjectID='" + ObjectID + "')";
        }
        internal CProductionFacilitySet(CDatabase Database,IDbCommand cmd) : base(Database)
        {
            this.objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName="viewProductionFacility";
        }
    }
}
