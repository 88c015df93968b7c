/*
 * Maps rows of the "viewCalendar" source onto typed properties of a read-only entity. Init
 * registers one attribute per column, with ObjectID as the key, and each property reads or writes
 * its value through GetAttrib by the same name. An instance is built either from a key or from an
 * existing DataRow. The write operations throw, so data flows only from the database into the
 * object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CViewCalendar : CDbTable
    {
        /// <summary>
        /// Builds an entity known only by its primary key, which is set through GetAttrib and so
        /// needs the ObjectID attribute from Init to be registered already.
        /// </summary>
        public CViewCalendar(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            this.ObjectID = ObjectID;
        }

        /// <summary>
        /// Builds the entity from an existing DataRow, passing bPopulate straight to the base
        /// constructor.
        /// </summary>
        public CViewCalendar(CDatabase Database, DataRow row, Boolean bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Update and Delete both throw NotSupportedException, so callers can read these rows but
        /// never save or remove them through this class.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Each property uses a name string that must match one registered in Init, and its
        /// accessor must fit the column type: TinyInt with Byte, Bit with Bit, UniqueIdentifier
        /// with Guid.
        /// </summary>
        public Byte IsBase
        {
            get { return GetAttrib("IsBase").Byte; }
            set { GetAttrib("IsBase").Byte = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public string Name
        {
            get { return GetAttrib("Name").String; }
            set { GetAttrib("Name").String = value; }
        }

        public string Description
        {
            get { return GetAttrib("Description").String; }
            set { GetAttrib("Description").String = value; }
        }

        public Guid UserRoleID
        {
            get { return GetAttrib("UserRoleID").Guid; }
            set { GetAttrib("UserRoleID").Guid = value; }
        }

        public Guid UserID
        {
            get { return GetAttrib("UserID").Guid; }
            set { GetAttrib("UserID").Guid = value; }
        }

        public Guid AppID
        {
            get { return GetAttrib("AppID").Guid; }
            set { GetAttrib("AppID").Guid = value; }
        }

        public bool IsObjectValid
        {
            get { return GetAttrib("IsObjectValid").Bit; }
            set { GetAttrib("IsObjectValid").Bit = value; }
        }

        public Guid ParentID
        {
            get { return GetAttrib("ParentID").Guid; }
            set { GetAttrib("ParentID").Guid = value; }
        }

        public int Type
        {
            get { return GetAttrib("Type").Int; }
            set { GetAttrib("Type").Int = value; }
        }

        /// <summary>
        /// base.Init runs first, then the table name and columns are set; ObjectID is the only
        /// attribute flagged PKEY.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            TableName = "viewCalendar";

            AddAttrib(new CDbAttrib("IsBase", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UserRoleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UserID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AppID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsObjectValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ParentID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Type", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
