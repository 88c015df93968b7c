/*
 * Holds one string value for an object and a free attribute, as a row of tabAttribStringAttrib.
 * Properties read and write the five columns by name through GetAttrib. The class also overrides
 * TableSelectColumns and TableSelectObjects to supply ObjectID and FreeAttribID as the selection
 * column names and their current values.
 */
using System;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribStringAttrib : CDbTable
    {

        public System.Guid AttribStringAttribID
        {
            get { return GetAttrib("AttribStringAttribID").Guid; }
            set { GetAttrib("AttribStringAttribID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public String Value
        {
            get { return GetAttrib("Value").String; }
            set { GetAttrib("Value").String = value; }
        }

        public System.Guid FreeAttribID
        {
            get { return GetAttrib("FreeAttribID").Guid; }
            set { GetAttrib("FreeAttribID").Guid = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }



        /// <summary>
        /// Passes no database to the base, unlike the other constructors.
        /// </summary>
        public CAttribStringAttrib()
        {
        }

        public CAttribStringAttrib(CDatabase Database, DataRow row, bool bPopulate)
        : base(Database, row, bPopulate) { }

        /// <summary>
        /// Sets only AttribStringAttribID; ObjectID, Value and FreeAttribID keep their initial
        /// attribute values.
        /// </summary>
        public CAttribStringAttrib(CDatabase Database, System.Guid AttribStringAttribID)
        : base(Database)
        {
            GetAttrib("AttribStringAttribID").Guid = AttribStringAttribID;
        }

        /// <summary>
        /// Creates a new row with a fresh AttribStringAttribID and the given object, string and
        /// free attribute; Revision is not set.
        /// </summary>
        public CAttribStringAttrib(CDatabase Database, System.Guid ObjectID, String Value, System.Guid FreeAttribID)
        : base(Database)
        {
            GetAttrib("AttribStringAttribID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("Value").String = Value;
            GetAttrib("FreeAttribID").Guid = FreeAttribID;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribStringAttrib";

            AddAttrib(new CDbAttrib("AttribStringAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Value", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// The values are returned in the same order as the names in TableSelectColumns. Position 0
        /// pairs with ObjectID and position 1 with FreeAttribID, so the two methods must be changed
        /// together.
        /// </summary>
        public override object[] TableSelectObjects()
        {
            return new object[] { GetAttrib("ObjectID").Value, GetAttrib("FreeAttribID").Value };
        }

        public override string[] TableSelectColumns()
        {
            // Both names must match the column names declared in Init, or the pairing with
            // TableSelectObjects breaks.
            return new string[] { "ObjectID", "FreeAttribID" };
        }
    }
}
