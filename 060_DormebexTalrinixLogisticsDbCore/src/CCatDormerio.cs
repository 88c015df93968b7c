/*
 * Maps one row of table tabCatDormerioLine to typed properties. Init sets the table name and
 * registers four columns with their SQL types. Each property reads or writes its column through
 * GetAttrib, using the same key string that Init registered. The Guid constructor stores the given
 * ObjectID after base construction.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>Struktur der Table tabCatDormerioLine</summary>
    public class CCatDormerio : CDbTable
    {
        #region Properties

        ///<summary>Object ID</summary>
        public Guid ObjectID
        {
            // The key string must match the name registered in Init, so a rename has to change
            // both places.
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        ///<summary>Line Name</summary>
        public string Name
        {
            get { return GetAttrib("Name").String; }
            set { GetAttrib("Name").String = value; }
        }

        ///<summary>Description</summary>
        public string Description
        {
            get { return GetAttrib("Description").String; }
            set { GetAttrib("Description").String = value; }
        }

        ///<summary>Dormerio ID</summary>
        public long Dormerio_ID
        {
            get { return GetAttrib("Dormerio_ID").Long; }
            set { GetAttrib("Dormerio_ID").Long = value; }
        }

        #endregion Properties

        #region Constructor

        /// <summary>Konstructor</summary>
        public CCatDormerio(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }

        /// <summary>Konstructor</summary>
        public CCatDormerio(CDatabase Database, Guid ObjectID) : base(Database) { this.GetAttrib("ObjectID").Guid = ObjectID; }

        #endregion Constructor


        #region Functions

        /// <summary>
        /// Initialisierungen
        /// </summary>
        /// <returns>void</returns>
        protected override void Init()
        {
          // Calls base.Init before setting this table's name and registering its columns.
          base.Init();
          TableName = "tabCatDormerioLine";
          // ObjectID is the only column flagged PKEY. The other three are registered as ATTRIB.
          AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
          AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
          AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
          // BigInt matches the long that the Dormerio_ID property exposes through the Long
          // accessor.
          AddAttrib(new CDbAttrib("Dormerio_ID", SqlDbType.BigInt, CDbAttrib.ATTRIB, false));
        }
        #endregion Functions
    }
}
