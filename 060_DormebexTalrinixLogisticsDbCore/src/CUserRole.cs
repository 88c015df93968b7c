/*
 * Represents one row of the viewUserRole view as a read-only object that adds no attributes of its
 * own; Update and Delete throw NotSupportedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region USERROLE

    public class CUserRole : CDbTableEx
    {
        #region Attribute Methods

        public CUserRole(CDatabase Database, DataRow row, Boolean bPopulate) : 
            base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Internal constructor that sets only ObjectID, leaving everything else as the base
        /// constructor builds it.
        /// </summary>
        internal CUserRole(CDatabase Database, Guid ObjectID):
            base (Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        #endregion

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        #region Initialization

        /// <summary>
        /// Only sets TableName after base setup; no attributes are registered here.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            TableName = "viewUserRole";
        }

        #endregion
    }

    #endregion
}
