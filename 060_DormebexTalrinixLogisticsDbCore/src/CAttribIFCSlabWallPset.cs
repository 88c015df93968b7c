/*
 * Represents one record of tabAttribIFCSlabWallPset linked to an object, exposing its columns as
 * properties that go through GetAttrib by name. Init sets the table name and registers five
 * columns, including a Bit column read through the Bit accessor. Constructors either hand an
 * existing DataRow to the base class or create a new record with a generated Guid and, when given,
 * the owning object's ID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCSlabWallPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCSlabWallPsetID
        /// </summary>
        public System.Guid AttribIFCSlabWallPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCSlabWallPsetID").Guid); }
            set { GetAttrib("AttribIFCSlabWallPsetID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// ObjectID
        /// </summary>
        public System.Guid ObjectID
        {
            get { return (System.Guid)(GetAttrib("ObjectID").Guid); }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Compartmentation
        /// </summary>
        public int Compartmentation
        {
            // Integer column exposed as int, with no range check in this class.
            get { return (int)(GetAttrib("Compartmentation").Int); }
            set { GetAttrib("Compartmentation").Int = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// WithClipping
        /// </summary>
        public bool WithClipping
        {
            // Matches the SqlDbType.Bit column, so it is read and written as bool.
            get { return (bool)(GetAttrib("WithClipping").Bit); }
            set { GetAttrib("WithClipping").Bit = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Revision
        /// </summary>
        public int Revision
        {
            get { return (int)(GetAttrib("Revision").Int); }
            set { GetAttrib("Revision").Int = value; }
        }

        #region constructors


        /// <summary>
        /// Sets no ID on this path.
        /// </summary>
        public CAttribIFCSlabWallPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCSlabWallPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCSlabWallPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // Fresh ID on each call, then the link to the object.
            this.AttribIFCSlabWallPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCSlabWallPset(CDatabase Database) : base(Database)
		{	
			// Only the record ID is assigned here; ObjectID is left to the caller.
			this.AttribIFCSlabWallPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Base setup first, then the table name and columns.
            base.Init();

            this.TableName = "tabAttribIFCSlabWallPset";
            AddAttrib(new CDbAttrib("AttribIFCSlabWallPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Compartmentation", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // Bit here pairs with the Bit accessor in WithClipping, so the two must change
            // together.
            AddAttrib(new CDbAttrib("WithClipping", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
