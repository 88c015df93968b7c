/*
 * Maps tabAttribBedCheck rows to CAttribBedCheck; each row holds a named check with minimum,
 * maximum, string and GUID values for an object. CAttribBedCheckSet queries these rows. Properties
 * reach their columns through GetAttrib by name. A new check gets a fresh AttribBedCheckID and
 * then passes through DefaultValues. The set wraps loaded rows one index at a time and can only be
 * constructed from within this assembly.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribBedCheck : CDbTable
    {
        public System.Guid AttribBedCheckID { get { return GetAttrib("AttribBedCheckID").Guid; } set { GetAttrib("AttribBedCheckID").Guid = value; } }
        public System.Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
        public double MinValue { get { return GetAttrib("MinValue").Double; } set { GetAttrib("MinValue").Double = value; } }
        public double MaxValue { get { return GetAttrib("MaxValue").Double; } set { GetAttrib("MaxValue").Double = value; } }
        public string StringValue { get { return GetAttrib("StringValue").String; } set { GetAttrib("StringValue").String = value; } }
        public string CheckName { get { return GetAttrib("CheckName").String; } set { GetAttrib("CheckName").String = value; } }
        public Guid GuidValue { get { return GetAttrib("GuidValue").Guid; } set { GetAttrib("GuidValue").Guid = value; } }
        public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }
        public CAttribBedCheck(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// Both IDs are assigned before DefaultValues runs, so any defaults written there can read
        /// them. Records loaded through the DataRow constructor do not pass through DefaultValues.
        /// </summary>
        public CAttribBedCheck(CDatabase Database, System.Guid ObjectID) : base(Database) 
        {
            GetAttrib("AttribBedCheckID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
        }
        /// <summary>
        /// Public, with an empty body. Besides the ObjectID constructor, any caller may invoke it
        /// on an existing record.
        /// </summary>
        public void DefaultValues() {
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribBedCheck";
            // Unlike the other tables in these files, both ID columns here are registered with
            // CDbAttrib.ATTRIB instead of FKEY or PKEY.
            AddAttrib(new CDbAttrib("AttribBedCheckID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MinValue", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaxValue", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StringValue", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CheckName", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GuidValue", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        
    }
    public class CAttribBedCheckSet : CDbSet
    {
        public CAttribBedCheck this[int nIndex] { get { return (CAttribBedCheck)GetObject(nIndex); } }

        internal override CDbTable GetObject(int nIndex)
        {
            // Each call constructs a new CAttribBedCheck over row nIndex. An index past the row
            // count throws from DataRowCollection.
            CAttribBedCheck h = new CAttribBedCheck(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return h;
        }

        internal CAttribBedCheckSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
        /// <summary>
        /// Every constructor of this set is internal. Unlike the other sets, there is no overload
        /// that takes an IDbCommand.
        /// </summary>
        internal CAttribBedCheckSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
        /// <summary>
        /// For example, nCount 10 gives SELECT TOP 10 * FROM tabAttribBedCheck.
        /// </summary>
        internal CAttribBedCheckSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribBedCheck";
        }
    }
}
