/*
 * Represents one row of the viewUserRight view as a read-only object with a single own attribute,
 * UserRightTypeID. AttribUserRight links it to a CAttribUserRight that is fetched through Database
 * or built on first read, then cached and refreshed from this object on later reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CUserRight :CDbTableEx
    {
        #region Members

        /// <summary>
        /// Cache for the AttribUserRight getter; null until its first read.
        /// </summary>
        private CAttribUserRight attribUserRight = null;

        #endregion
        #region Properties

        public Guid UserRightTypeID
        {
            get { return GetAttrib("UserRightTypeID").Guid; }
            set { GetAttrib("UserRightTypeID").Guid = value; }
        }

        #endregion

        #region Attribute Methods

        public CUserRight(CDatabase Database, DataRow row, Boolean bPopulate):
            base (Database, row, bPopulate)
        {
        }

        public CUserRight(CDatabase Database, Guid ObjectID):
            base (Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        /// <summary>
        /// Update and Delete both throw NotSupportedException.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        #endregion

        #region Initialization

        protected override void Init()
        {
            base.Init();

            TableName = "viewUserRight";

            AddAttrib(new CDbAttrib("UserRightTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        #endregion

        /// <summary>
        /// A new CAttribUserRight is built only when Database.GetAttribUserRight returns null for
        /// ObjectID; the first read returns a fetched object unchanged, and later reads copy
        /// UserRightTypeID onto it.
        /// </summary>
        public override CAttribUserRight AttribUserRight
        {
            get
            {
                if (attribUserRight == null)
                {
                    attribUserRight = Database.GetAttribUserRight(ObjectID);

                    if (attribUserRight == null)
                    {
                        attribUserRight = new CAttribUserRight(Database, ObjectID, UserRightTypeID);
                    }
                }
                else
                {
                    attribUserRight.UserRightTypeID = UserRightTypeID;
                }
                return attribUserRight;

            }
            // A null value is ignored; otherwise its UserRightTypeID is copied in and the cache is
            // left as it is.
            set
            {
                if (value != null)
                {
                    UserRightTypeID = value.UserRightTypeID;
                }
            }
        }
    }
}
