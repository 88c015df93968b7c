/*
 * Maps one row of tabAttribIFCSpacePset to typed properties: three covering descriptions as text,
 * a planned area as double, a revision number, and the record and object IDs. Every property
 * forwards to GetAttrib with its column name, so it depends on Init having registered that name
 * with AddAttrib. Constructors either pass an existing DataRow to the base class or create a new
 * record with a fresh Guid. When objectID is given, the new record is also linked to that object.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCSpacePset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCSpacePsetID
        /// </summary>
        public System.Guid AttribIFCSpacePsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCSpacePsetID").Guid); }
            set { GetAttrib("AttribIFCSpacePsetID").Guid = value; }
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
        /// FloorCovering
        /// </summary>
        public string FloorCovering
        {
            // Free text in an NVarChar column; WallCovering and CeilingCovering below work the
            // same way.
            get { return (string)(GetAttrib("FloorCovering").String); }
            set { GetAttrib("FloorCovering").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// WallCovering
        /// </summary>
        public string WallCovering
        {
            get { return (string)(GetAttrib("WallCovering").String); }
            set { GetAttrib("WallCovering").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// CeilingCovering
        /// </summary>
        public string CeilingCovering
        {
            get { return (string)(GetAttrib("CeilingCovering").String); }
            set { GetAttrib("CeilingCovering").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// GrossPlannedArea
        /// </summary>
        public double GrossPlannedArea
        {
            // Float column exposed as double, with no unit or range check here.
            get { return (double)(GetAttrib("GrossPlannedArea").Double); }
            set { GetAttrib("GrossPlannedArea").Double = value; }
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
        /// Does nothing, so no ID is generated.
        /// </summary>
        public CAttribIFCSpacePset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCSpacePset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCSpacePset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // Each call draws a new Guid for the record, then stores the given object's ID.
            this.AttribIFCSpacePsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCSpacePset(CDatabase Database) : base(Database)
		{	
			// ObjectID is left for the caller to set.
			this.AttribIFCSpacePsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Must run before the table name and columns are set below.
            base.Init();

            this.TableName = "tabAttribIFCSpacePset";
            // Registration order matches the property order; the properties find columns by name,
            // so reordering here would not change them.
            AddAttrib(new CDbAttrib("AttribIFCSpacePsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("FloorCovering", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("WallCovering", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CeilingCovering", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GrossPlannedArea", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            // Revision is an Int column exposed as int; nothing in this class increments it.
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
