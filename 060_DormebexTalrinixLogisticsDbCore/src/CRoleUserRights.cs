/*
 * Represents one read-only row of viewRoleUserRights that pairs a user role with a user right, an
 * access type, and related names. Init registers seven columns, all as plain attributes with none
 * flagged PKEY, and the properties and the value constructor reach them through GetAttrib. Update
 * and Delete throw. AttribRoleUserRights fetches or creates the matching role/right attribute
 * object on first use. After that, it keeps that object's AccessType in step with this row's
 * AccessType.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CRoleUserRights : CDbTable
    {
        #region Properties

        public Guid UserRoleID
        {
            get
            {
                // Reads the UniqueIdentifier column registered in Init under the same name.
                return GetAttrib("UserRoleID").Guid;
            }
            set
            {
                GetAttrib("UserRoleID").Guid = value;
            }
        }

        public Guid UserRightID
        {
            get { return GetAttrib("UserRightID").Guid; }
            set { GetAttrib("UserRightID").Guid = value; }
        }

        public short AccessType
        {
            // AccessType is a SmallInt column, so the value is limited to the 16-bit short range.
            get { return GetAttrib("AccessType").Short; }
            set { GetAttrib("AccessType").Short = value; }
        }

        public string UserRoleName
        {
            // Read from a VarChar column; the name columns here are VarChar, not NVarChar.
            get { return GetAttrib("UserRoleName").String; }
            set { GetAttrib("UserRoleName").String = value; }
        }

        public string UserRightName
        {
            get { return GetAttrib("UserRightName").String; }
            set { GetAttrib("UserRightName").String = value; }
        }

        public string ObjectName
        {
            get { return GetAttrib("ObjectName").String; }
            set { GetAttrib("ObjectName").String = value; }
        }

        public Guid UserRightTypeID
        {
            get { return GetAttrib("UserRightTypeID").Guid; }
            set { GetAttrib("UserRightTypeID").Guid = value; }
        }

        #endregion

        #region Constructor and Abstract Metods

        /// <summary>
        /// Wraps a DataRow fetched by CRoleUserRightsSet; bPopulate is handed to the base
        /// unchanged.
        /// </summary>
        public CRoleUserRights(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Builds an unsaved object from explicit values. UserRoleName and UserRightName are not
        /// set by this constructor.
        /// </summary>
        public CRoleUserRights(CDatabase Database, Guid UserRoleID, Guid UserRightID, short AccessType, string ObjectName, Guid UserRightTypeID)
            : base(Database)
        {
            GetAttrib("UserRoleID").Guid = UserRoleID;
            GetAttrib("UserRightID").Guid = UserRightID;
            GetAttrib("AccessType").Short = AccessType;
            GetAttrib("ObjectName").String = ObjectName;
            GetAttrib("UserRightTypeID").Guid = UserRightTypeID;
        }

        public override void Update()
        {
            // Every call throws NotSupportedException; the row comes from a view and is not
            // written back through this class.
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        protected override void Init()
        {
            base.Init();

            // Same view name as CRoleUserRightsSet uses, so rows from that set fit these
            // attributes.
            TableName = "viewRoleUserRights";

            AddAttrib(
                new CDbAttrib
                     (
                         "UserRoleID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "UserRightID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "AccessType",
                         SqlDbType.SmallInt,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "UserRoleName",
                         SqlDbType.VarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "UserRightName",
                         SqlDbType.VarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "ObjectName",
                         SqlDbType.VarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "UserRightTypeID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
        }
        #endregion

        // CAttribRoleUserRights related members
        // CAttribRoleUserRights this not only buffers the result but also kind of share object
        CAttribRoleUserRights attribRoleUserRights;

        /// <summary>
        /// Lazily obtained attribute object for this role and right pair. Reading it also keeps its
        /// AccessType synchronised with this row.
        /// </summary>
        public CAttribRoleUserRights AttribRoleUserRights
        {
            get
            {
                // The lookup runs only while the cache is empty; it is keyed by both UserRoleID
                // and UserRightID.
                if (attribRoleUserRights == null)
                {
                    attribRoleUserRights = Database.GetAttribRoleUserRights(UserRoleID, UserRightID);
                    if (attribRoleUserRights == null)
                    {
                        // No stored record exists, so a new one is built from this row's role,
                        // right and current AccessType.
                        attribRoleUserRights = new CAttribRoleUserRights(Database, UserRoleID, UserRightID, AccessType);
                    }
                }
                else
                {
                    // On later reads the cached object takes the current AccessType, so changes
                    // made through this row's setter show through. Its other fields are not
                    // refreshed.
                    attribRoleUserRights.AccessType = AccessType;
                }
                return attribRoleUserRights;
            }
            set
            {
                // A null value is ignored. Otherwise only AccessType is copied, and the assigned
                // object itself is not cached; the next get returns the cached or looked-up object
                // with that AccessType.
                if (value != null)
                {
                    AccessType = value.AccessType;
                }
            }
        }
    }
}
