/*
 * Maps rows of tabAttribRoleUserRights, each of which grants one user right, at a given access
 * level, to a role held in ObjectID. CAttribRoleUserRights can be created in three ways: by
 * loading from a DataRow, by wrapping a known record ID, or by creating a new grant with a fresh
 * ID, role, right and access type. Its properties go through GetAttrib using the column names
 * registered in Init. CAttribRoleUserRightsSet fills from SQL text, a full or TOP n select, or a
 * prepared command, and it wraps one row per indexer call. Unlike most tables in this namespace,
 * this one registers no Revision column.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribRoleUserRights : CDbTable
    {
        public Guid AttribRoleUserRightsID    { get { return GetAttrib("AttribRoleUserRightsID").Guid; }    set { GetAttrib("AttribRoleUserRightsID").Guid = value; } 
        }
        /// <summary>
        /// The id of the role for which the user right is defined
        /// </summary>
        public Guid ObjectID        { get { return GetAttrib("ObjectID").Guid; }        set { GetAttrib("ObjectID").Guid = value; } 
        }
        /// <summary>
        /// The id of the user rights associated with the current role
        /// </summary>
        public Guid UserRightID     { get { return GetAttrib("UserRightID").Guid; }     set { GetAttrib("UserRightID").Guid = value; } 
        }
        /// <summary>
        /// Access type to the user right - 0 - none, 1 - read, 2- read/write
        /// </summary>
        public short AccessType  { get { return GetAttrib("AccessType").Short; } set { GetAttrib("AccessType").Short = value; } 
        }

        public CAttribRoleUserRights(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        { 
        }

        /// <summary>
        /// Sets only the record ID, taken from the argument. ObjectID, UserRightID and AccessType
        /// are left unset.
        /// </summary>
        public CAttribRoleUserRights(CDatabase Database, Guid AttribRoleUserRightsID) : base(Database)
        {
            this.GetAttrib("AttribRoleUserRightsID").Guid = AttribRoleUserRightsID;
        }

        /// <summary>
        /// Creates new user right record for the specified role
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="ObjectID"></param>
        /// <param name="UserRightID"></param>
        /// <param name="AccessType"></param>
        public CAttribRoleUserRights(CDatabase Database, Guid ObjectID, Guid UserRightID, short AccessType)
            : base(Database)
        {
            // Unlike the constructor above, this one generates a fresh ID. AccessType is stored
            // exactly as given.
            this.GetAttrib("AttribRoleUserRightsID").Guid = Guid.NewGuid();
            this.GetAttrib("ObjectID").Guid = ObjectID;
            this.GetAttrib("UserRightID").Guid = UserRightID;
            this.GetAttrib("AccessType").Short = AccessType;
        }

        protected override void Init()
        {
            base.Init();
        TableName = "tabAttribRoleUserRights";

            // ObjectID and UserRightID both carry the PKEY flag, and the record's own ID carries
            // FKEY. AccessType maps to SmallInt, which matches the short property.
            AddAttrib(new CDbAttrib("AttribRoleUserRightsID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("UserRightID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("AccessType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
        }


	}

    public class CAttribRoleUserRightsSet : CDbSet
    {
        public CAttribRoleUserRights this[int nIndex]
        {
            get { return (CAttribRoleUserRights)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Builds a new CAttribRoleUserRights around row nIndex on every indexer read. The data
            // set must already contain a table named tabAttribRoleUserRights.
            CAttribRoleUserRights objectTrn = new CAttribRoleUserRights(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objectTrn;
        }

        internal CAttribRoleUserRightsSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribRoleUserRightsSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribRoleUserRightsSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 3 this gives SELECT TOP 3 * FROM tabAttribRoleUserRights. TableName must
            // already be set by Init when this body runs.
            CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
        }

      

        internal CAttribRoleUserRightsSet(CDatabase Database, System.Data.IDbCommand cmd)
            : base(Database)
        {
            // Keeps the caller's command as the select command and sets no CommandText.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRoleUserRights";
        }
    }
}
