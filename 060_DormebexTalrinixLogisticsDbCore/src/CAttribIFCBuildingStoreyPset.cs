/*
 * Maps one row of the tabAttribIFCBuildingStoreyPset table onto typed properties: each property
 * reads or writes the column attribute registered under the same name in Init, through the base
 * class's GetAttrib lookup. Init names the table and registers five columns with their SQL types.
 * The constructors either wrap an existing DataRow through the base class, or build a new record
 * with a freshly generated ID and, optionally, the Guid of the object the values belong to.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCBuildingStoreyPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCBuildingStoreyPsetID
        /// </summary>
        public System.Guid AttribIFCBuildingStoreyPsetID
        {
            // The string passed to GetAttrib must match the name used in AddAttrib exactly, so
            // renaming a column means changing both places.
            get { return (System.Guid)(GetAttrib("AttribIFCBuildingStoreyPsetID").Guid); }
            set { GetAttrib("AttribIFCBuildingStoreyPsetID").Guid = value; }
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
        /// GrossFloorArea
        /// </summary>
        public double GrossFloorArea
        {
            // Backed by a SqlDbType.Float column, a 64-bit floating value, so it maps onto double
            // without loss.
            get { return (double)(GetAttrib("GrossFloorArea").Double); }
            set { GetAttrib("GrossFloorArea").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// NetFloorArea
        /// </summary>
        public double NetFloorArea
        {
            get { return (double)(GetAttrib("NetFloorArea").Double); }
            set { GetAttrib("NetFloorArea").Double = value; }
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
        /// Chains to the base parameterless constructor and assigns no ID, unlike the constructors
        /// that take a CDatabase.
        /// </summary>
        public CAttribIFCBuildingStoreyPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCBuildingStoreyPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCBuildingStoreyPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // Each call of this constructor produces a new Guid, so two instances built for the
            // same objectID still get distinct IDs.
            this.AttribIFCBuildingStoreyPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCBuildingStoreyPset(CDatabase Database) : base(Database)
		{	
			this.AttribIFCBuildingStoreyPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Runs before this class sets TableName and adds its columns, so these registrations
            // come after the base setup.
            base.Init();

            this.TableName = "tabAttribIFCBuildingStoreyPset";
            AddAttrib(new CDbAttrib("AttribIFCBuildingStoreyPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("GrossFloorArea", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NetFloorArea", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
