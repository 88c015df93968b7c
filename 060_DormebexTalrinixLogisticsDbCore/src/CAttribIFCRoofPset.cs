/*
 * Maps one row of tabAttribIFCRoofPset to properties for the record's ID, the linked object's ID,
 * a projected area and a revision number. Each property forwards to the attribute with the same
 * name through GetAttrib, and Init registers those four columns along with the table name. New
 * records get a generated Guid, optionally linked to an object. The DataRow constructor loads from
 * an existing row via the base class.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCRoofPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCRoofPsetID
        /// </summary>
        public System.Guid AttribIFCRoofPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCRoofPsetID").Guid); }
            set { GetAttrib("AttribIFCRoofPsetID").Guid = value; }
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
        /// ProjectedArea
        /// </summary>
        public double ProjectedArea
        {
            // Float column exposed as double, passed through without unit or range checks in this
            // class.
            get { return (double)(GetAttrib("ProjectedArea").Double); }
            set { GetAttrib("ProjectedArea").Double = value; }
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
        /// Sets nothing, so no ID is generated on this path.
        /// </summary>
        public CAttribIFCRoofPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCRoofPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCRoofPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // Generates a new ID on every call and then records the owning object.
            this.AttribIFCRoofPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCRoofPset(CDatabase Database) : base(Database)
		{	
			// ObjectID is not assigned on this path and is left for the caller.
			this.AttribIFCRoofPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Runs before this class names its table and adds its columns.
            base.Init();

            this.TableName = "tabAttribIFCRoofPset";
            AddAttrib(new CDbAttrib("AttribIFCRoofPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Uses Float to match the Double accessor that ProjectedArea reads and writes.
            AddAttrib(new CDbAttrib("ProjectedArea", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
