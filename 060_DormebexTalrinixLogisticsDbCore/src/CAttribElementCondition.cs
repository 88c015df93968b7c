/*
 * Maps a row of tabAttribElementCondition, which links an object to a condition. Init registers
 * four columns, and the constructor fills a new link with a fresh AttribElementConditionID. The
 * two TableSelect overrides give ObjectID and ConditionID as the pair of columns and values that
 * pick out the row.
 */
using System;
using System.Data;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribElementCondition : CDbTable
    {
        public System.Guid AttribElementConditionID
        {
            get { return GetAttrib("AttribElementConditionID").Guid; }
            set { GetAttrib("AttribElementConditionID").Guid = value; }
        }
        public System.Guid ConditionID
        {
            get { return GetAttrib("ConditionID").Guid; }
            set { GetAttrib("ConditionID").Guid = value; }
        }
        public System.Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value;    }
        }
        public Int32 Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }        
        /// <summary>
        /// construktor
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="ObjectID"></param>
        /// <param name="ConditionID"></param>
        public CAttribElementCondition(CDatabase Database, Guid ObjectID, Guid ConditionID) : base(Database) 
        {
            // A fresh Guid is generated each time, so building the same object and condition pair
            // twice gives two distinct AttribElementConditionID values.
            GetAttrib("AttribElementConditionID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("ConditionID").Guid = ConditionID;
            
            // Runs after the key columns are set. DefaultValues has an empty body, so Revision is
            // not assigned here.
            DefaultValues();
        }
        public CAttribElementCondition(CDatabase Database, DataRow row, Boolean bPopulate) : base(Database, row, bPopulate) 
        {
        }
        public void DefaultValues() 
        {
        }
        protected override void Init()
        {
            base.Init();
            // Name of table attribute in database
            TableName = "tabAttribElementCondition";
            // Instantiate Table attributes
            AddAttrib(new CDbAttrib("AttribElementConditionID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ConditionID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        /// <summary>
        /// Values come in the order that TableSelectColumns names them: index 0 is ObjectID and
        /// index 1 is ConditionID. Keep both arrays in the same order when adding or moving a
        /// column.
        /// </summary>
        public override Object[] TableSelectObjects() 
        {
            return new Object[] { GetAttrib("ObjectID").Value, GetAttrib("ConditionID").Value };
        }
        public override String[] TableSelectColumns()
        {
            return new String[] { "ObjectID", "ConditionID" };
		}
    }
}
