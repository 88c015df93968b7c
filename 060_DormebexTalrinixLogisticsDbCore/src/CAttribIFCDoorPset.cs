/*
 * Maps a row of tabAttribIFCDoorPset onto typed properties, each forwarding to the attribute of
 * the same name via GetAttrib. Init sets the table name and registers five columns with their SQL
 * types. Constructors either pass an existing DataRow to the base class or start a new record with
 * a fresh Guid, optionally linked to an object by ObjectID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCDoorPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCDoorPsetID
        /// </summary>
        public System.Guid AttribIFCDoorPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCDoorPsetID").Guid); }
            set { GetAttrib("AttribIFCDoorPsetID").Guid = value; }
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
        /// GlazingAreaFraction
        /// </summary>
        public double GlazingAreaFraction
        {
            // Float column exposed as double; this class does not restrict the value to any range.
            get { return (double)(GetAttrib("GlazingAreaFraction").Double); }
            set { GetAttrib("GlazingAreaFraction").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// SelfClosing
        /// </summary>
        public int SelfClosing
        {
            // Held as an int rather than a bool, so this class passes any integer through without
            // conversion.
            get { return (int)(GetAttrib("SelfClosing").Int); }
            set { GetAttrib("SelfClosing").Int = value; }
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
        /// Sets no IDs; only the constructors taking a CDatabase generate AttribIFCDoorPsetID.
        /// </summary>
        public CAttribIFCDoorPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCDoorPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCDoorPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // A new Guid per call means repeated construction for the same object yields separate
            // records.
            this.AttribIFCDoorPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCDoorPset(CDatabase Database) : base(Database)
		{	
			// ObjectID is left unassigned by this constructor and has to be set by the caller.
			this.AttribIFCDoorPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Must stay first so the base setup precedes the table name and column registrations
            // below.
            base.Init();

            this.TableName = "tabAttribIFCDoorPset";
            AddAttrib(new CDbAttrib("AttribIFCDoorPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // The SqlDbType given here must agree with the accessor the property uses, Float with
            // Double and Int with Int.
            AddAttrib(new CDbAttrib("GlazingAreaFraction", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SelfClosing", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
