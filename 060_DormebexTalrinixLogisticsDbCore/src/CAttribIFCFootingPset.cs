/*
 * Represents one record of tabAttribIFCFootingPset attached to an object, exposing its columns as
 * properties that go through GetAttrib by column name. Init sets the table name and registers five
 * columns. New records receive a generated ID, and the objectID constructor also records which
 * object they belong to. The DataRow constructor hands an existing row to the base class.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCFootingPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCFootingPsetID
        /// </summary>
        public System.Guid AttribIFCFootingPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCFootingPsetID").Guid); }
            set { GetAttrib("AttribIFCFootingPsetID").Guid = value; }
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
        /// Reference
        /// </summary>
        public string Reference
        {
            // Plain text in an NVarChar column; this class applies no format or length check.
            get { return (string)(GetAttrib("Reference").String); }
            set { GetAttrib("Reference").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// MaterialName
        /// </summary>
        public string MaterialName
        {
            get { return (string)(GetAttrib("MaterialName").String); }
            set { GetAttrib("MaterialName").String = value; }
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
        /// Leaves the ID unset; only the constructors taking a CDatabase create one.
        /// </summary>
        public CAttribIFCFootingPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCFootingPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCFootingPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // ID first, then the link to the object; a fresh Guid is created on every call.
            this.AttribIFCFootingPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCFootingPset(CDatabase Database) : base(Database)
		{	
			// Only the record's own ID is set here, so ObjectID stays unassigned by this class.
			this.AttribIFCFootingPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Keeps the base setup ahead of this class's table name and columns.
            base.Init();

            this.TableName = "tabAttribIFCFootingPset";
            AddAttrib(new CDbAttrib("AttribIFCFootingPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // MaterialName is registered before Reference, the reverse of the property order;
            // since the properties find attributes by name, this order does not change what they
            // read or write.
            AddAttrib(new CDbAttrib("MaterialName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Reference", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
