/*
 * Maps tabAttribAddress rows to CAttribAddress, a record of contact and postal fields for an
 * object. CAttribAddressSet queries that table and hands back its rows as CAttribAddress
 * instances. Init registers fifteen columns, and each property reaches its column through
 * GetAttrib under the same name. The set class only builds or accepts a SELECT command, and on
 * demand it wraps row nIndex of its loaded table.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribAddress : CDbTable
    {
        public System.Guid AttribAddressID { get { return GetAttrib("AttribAddressID").Guid; } set { GetAttrib("AttribAddressID").Guid = value; } }
        public System.Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
        public string Name { get { return GetAttrib("Name").String; } set { GetAttrib("Name").String = value; } }
        public string Address { get { return GetAttrib("Address").String; } set { GetAttrib("Address").String = value; } }
        public string Street { get { return GetAttrib("Street").String; } set { GetAttrib("Street").String = value; } }
        public string Country { get { return GetAttrib("Country").String; } set { GetAttrib("Country").String = value; } }
        public string Phone1 { get { return GetAttrib("Phone1").String; } set { GetAttrib("Phone1").String = value; } }
        public string Phone2 { get { return GetAttrib("Phone2").String; } set { GetAttrib("Phone2").String = value; } }
        public string Phone3 { get { return GetAttrib("Phone3").String; } set { GetAttrib("Phone3").String = value; } }
        public string Email { get { return GetAttrib("Email").String; } set { GetAttrib("Email").String = value; } }
        public string Fax { get { return GetAttrib("Fax").String; } set { GetAttrib("Fax").String = value; } }
        public string Zip { get { return GetAttrib("Zip").String; } set { GetAttrib("Zip").String = value; } }
        public string Web { get { return GetAttrib("Web").String; } set { GetAttrib("Web").String = value; } }
        public string City { get { return GetAttrib("City").String; } set { GetAttrib("City").String = value; } }
        public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }
        public CAttribAddress() : base() { }
        public CAttribAddress(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// Sets only AttribAddressID to the given value and generates no GUID. The object carries
        /// just a key, and the other columns stay as the base leaves them until they are assigned.
        /// </summary>
        public CAttribAddress(CDatabase Database, System.Guid AttribAddressID)
            : base(Database)
        {
            GetAttrib("AttribAddressID").Guid = AttribAddressID;
        }
        /// <summary>
        /// Builds a new address record. AttribAddressID is a freshly generated GUID, the remaining
        /// arguments are written in parameter order, and Revision is left unassigned. All twelve
        /// text parameters are strings, so two swapped arguments still compile and land in the
        /// wrong columns.
        /// </summary>
        public CAttribAddress(CDatabase Database, System.Guid ObjectID, string name, string address, string street, string country, string phone1, string phone2, string phone3, string email, string fax, string zip, string web, string city)
            : base(Database)
        {
            GetAttrib("AttribAddressID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("Name").String = name;
            GetAttrib("Address").String = address;
            GetAttrib("Street").String = street;
            GetAttrib("Country").String = country;
            GetAttrib("Phone1").String = phone1;
            GetAttrib("Phone2").String = phone2;
            GetAttrib("Phone3").String = phone3;
            GetAttrib("Email").String = email;
            GetAttrib("Fax").String = fax;
            GetAttrib("Zip").String = zip;
            GetAttrib("Web").String = web;
            GetAttrib("City").String = city;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribAddress";
            AddAttrib(new CDbAttrib("AttribAddressID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Name", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Address", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Street", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Country", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Phone1", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Phone2", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Phone3", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Email", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Fax", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Zip", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Web", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("City", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
    public class CAttribAddressSet : CDbSet
    {
        /// <summary>
        /// Each read calls GetObject, which constructs a new CAttribAddress, so two reads of the
        /// same index return different instances.
        /// </summary>
        public CAttribAddress this[int nIndex] { get { return (CAttribAddress)GetObject(nIndex); } }
        internal override CDbTable GetObject(int nIndex)
        {
            // Looks up the table named TableName in DataSet and takes row nIndex, so that table
            // must already be loaded. An index outside the row count throws from
            // DataRowCollection.
            CAttribAddress h = new CAttribAddress(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return h;
        }

        /// <summary>
        /// Uses the given SQL text unchanged. Nothing here checks which table it selects from, yet
        /// GetObject still reads the table named TableName.
        /// </summary>
        internal CAttribAddressSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
        /// <summary>
        /// TableName is read in this body, so it must already hold tabAttribAddress, the value Init
        /// assigns, by the time the body runs.
        /// </summary>
        public CAttribAddressSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }

        /// <summary>
        /// The table name is concatenated into the format string first, and nCount then fills {0}.
        /// For example, nCount 5 gives SELECT TOP 5 * FROM tabAttribAddress, and nCount 0 asks for
        /// no rows.
        /// </summary>
        internal CAttribAddressSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }

        /// <summary>
        /// Stores the caller's command in objSelectCommand instead of building CommandText.
        /// </summary>
        internal CAttribAddressSet(CDatabase Database, IDbCommand cmd) : base(Database) { objSelectCommand = cmd; }   
        protected override void Init()
        {
            base.Init();
            // Must stay equal to the table name in CAttribAddress.Init, because the set's queries
            // and GetObject both use it to reach the rows that CAttribAddress wraps.
            TableName = "tabAttribAddress";
        }
    }
}
