/*
 * Stores named string attributes (Name, Value, Description) for an object in tabAttribAttrib, and
 * lets callers query that table as a set of CAttribAttrib records. CAttribAttrib maps its columns
 * through GetAttrib by name. It overrides TableSelectColumns and TableSelectObjects to name
 * ObjectID and Name as its selection columns, together with their current values. CAttribAttribSet
 * builds or accepts the SELECT and wraps loaded rows one index at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribAttrib : CDbTable
    {
        public System.Guid AttribAttribID { get { return GetAttrib("AttribAttribID").Guid; } set { GetAttrib("AttribAttribID").Guid = value; } }
        public System.Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
        public string Name { get { return GetAttrib("Name").String; } set { GetAttrib("Name").String = value; } }
        public string Value { get { return GetAttrib("Value").String; } set { GetAttrib("Value").String = value; } }
        public string Description { get { return GetAttrib("Description").String; } set { GetAttrib("Description").String = value; } }
        public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }
        public CAttribAttrib() : base() { }
        public CAttribAttrib(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// Sets only AttribAttribID to the given value and generates nothing. ObjectID, Name, Value
        /// and the rest stay unassigned.
        /// </summary>
        public CAttribAttrib(CDatabase Database, System.Guid AttribAttribID)
            : base(Database)
        {
            GetAttrib("AttribAttribID").Guid = AttribAttribID;
        }
        /// <summary>
        /// Inside this body the parameters Name, Value and Description shadow the properties of the
        /// same names, so the writes go through GetAttrib with string keys. A new AttribAttribID
        /// GUID is generated on each call.
        /// </summary>
        public CAttribAttrib(CDatabase Database, System.Guid ObjectID, string Name, string Value, string Description)
            : base(Database)
        {
            GetAttrib("AttribAttribID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("Name").String = Name;
            GetAttrib("Value").String = Value;
            GetAttrib("Description").String = Description;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribAttrib";
            AddAttrib(new CDbAttrib("AttribAttribID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Name", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Value", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// The two arrays from TableSelectObjects and TableSelectColumns are paired by position:
        /// ObjectID with its value first, then Name with its value. Changing the order in one
        /// requires the same change in the other.
        /// </summary>
        public override object[] TableSelectObjects()
        {
            return new object[] { GetAttrib("ObjectID").Value, GetAttrib("Name").Value };
        }

        public override string[] TableSelectColumns()
        {
            return new string[] { "ObjectID", "Name" };
        }
    }
    public class CAttribAttribSet : CDbSet
    {
        /// <summary>
        /// Each read constructs a new CAttribAttrib from row nIndex, so repeated reads of one index
        /// return different instances.
        /// </summary>
        public CAttribAttrib this[int nIndex] { get { return (CAttribAttrib)GetObject(nIndex); } }
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribAttrib h = new CAttribAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return h;
        }

        internal CAttribAttribSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
        public CAttribAttribSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }

        /// <summary>
        /// For example, nCount 3 gives SELECT TOP 3 * FROM tabAttribAttrib.
        /// </summary>
        internal CAttribAttribSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }

        internal CAttribAttribSet(CDatabase Database, IDbCommand cmd) : base(Database) { objSelectCommand = cmd; }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribAttrib";
        }
    }
}
