/*
 * Maps one row of tabAttribContractRule onto typed properties backed by attributes that Init
 * registers by name: a quantity with a unit (PRUType), tied to an ObjectID. The ObjectID
 * constructor builds a new rule with a generated key, zero quantity and a unit chosen from a
 * database flag. The DataRow constructor wraps a loaded row unchanged.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribContractRule : CDbTable
    {
        public System.Guid AttribContractRuleID
        {
            get { return GetAttrib ("AttribContractRuleID").Guid; }
            set { GetAttrib ("AttribContractRuleID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public double Quantity
        {
            get { return GetAttrib ("Quantity").Double; }
            set { GetAttrib ("Quantity").Double = value; }
        }

        /// <summary>
        /// PRUType holds a Guid taken from UnitNames, such as UnitNames.ton or UnitNames.m2, rather
        /// than a unit name string.
        /// </summary>
        public System.Guid PRUType
        {
            get { return GetAttrib ("PRUType").Guid; }
            set { GetAttrib ("PRUType").Guid = value; }
        }

        public int Revision
        {
            get { return GetAttrib ("Revision").Int; }
            set { GetAttrib ("Revision").Int = value; }
        }


        public CAttribContractRule (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }

        public CAttribContractRule (CDatabase Database, Guid objectID)
            : base (Database)
        {
            // Assigns through the public properties. Each setter writes the same attribute a
            // direct GetAttrib call would, so the effect matches the direct calls used in the
            // other classes here.
            AttribContractRuleID = System.Guid.NewGuid ();
            ObjectID = objectID;
            Quantity = 0;

            // The default unit depends on the database flag: ton when TortetraProtEnabled is set,
            // otherwise m2.
            if (Database.TortetraProtEnabled)
                PRUType = UnitNames.ton; //default
            else
                PRUType = UnitNames.m2; //default
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribContractRule";
            AddAttrib (new CDbAttrib ("AttribContractRuleID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib (new CDbAttrib ("Quantity", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("StartDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("EndDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("PRUType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
