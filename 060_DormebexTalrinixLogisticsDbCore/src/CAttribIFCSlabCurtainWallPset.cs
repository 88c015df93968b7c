/*
 * Maps a row of tabAttribIFCSlabCurtainWallPset onto typed properties, each going through
 * GetAttrib with its column name. Init sets the table name and registers five columns: two Guid
 * columns, an integer, a float and the revision. Constructors either load an existing DataRow
 * through the base class or start a new record with a fresh Guid, optionally tied to an object
 * through ObjectID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCSlabCurtainWallPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCSlabCurtainWallPsetID
        /// </summary>
        public System.Guid AttribIFCSlabCurtainWallPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCSlabCurtainWallPsetID").Guid); }
            set { GetAttrib("AttribIFCSlabCurtainWallPsetID").Guid = value; }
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
        /// Combustible
        /// </summary>
        public int Combustible
        {
            // Kept as int in an Int column rather than as a bool, so this class does not limit it
            // to two values.
            get { return (int)(GetAttrib("Combustible").Int); }
            set { GetAttrib("Combustible").Int = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// PitchAngle
        /// </summary>
        public double PitchAngle
        {
            // Float column read as double; the angle's unit is not fixed or converted here.
            get { return (double)(GetAttrib("PitchAngle").Double); }
            set { GetAttrib("PitchAngle").Double = value; }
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
        /// Generates no ID; the constructors taking a CDatabase do that.
        /// </summary>
        public CAttribIFCSlabCurtainWallPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCSlabCurtainWallPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCSlabCurtainWallPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // New Guid on every call, followed by the link to the given object.
            this.AttribIFCSlabCurtainWallPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCSlabCurtainWallPset(CDatabase Database) : base(Database)
		{	
			// Leaves ObjectID unassigned, so the caller has to set it.
			this.AttribIFCSlabCurtainWallPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Kept first so the base setup precedes the columns below.
            base.Init();

            this.TableName = "tabAttribIFCSlabCurtainWallPset";
            AddAttrib(new CDbAttrib("AttribIFCSlabCurtainWallPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Int and Float here must match the Int and Double accessors used by Combustible and
            // PitchAngle.
            AddAttrib(new CDbAttrib("Combustible", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PitchAngle", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
