/*
 * Maps one row of tabAttribUnitDef onto typed properties: an ID, the ObjectID, a byte sequence
 * number, a double factor, a short power, an AttribUnitNameID Guid and a revision. Init declares
 * the seven columns, and properties go through GetAttrib by column name. The two creating
 * constructors differ only in where AttribUnitDefID comes from: one takes it from the caller, the
 * other makes a fresh Guid.
 */
using System;

using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribUnitDef : CDbTable
    {
        #region Properties

        public System.Guid AttribUnitDefID
        {
            get { return GetAttrib("AttribUnitDefID").Guid; }
            set { GetAttrib("AttribUnitDefID").Guid = value; }
        }
        public System.Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        /// <summary>
        /// USequence is a TinyInt, so it ranges from 0 to 255; a byte cannot hold any other value.
        /// </summary>
        public byte USequence
        {
            get { return GetAttrib("USequence").Byte; }
            set { GetAttrib("USequence").Byte = value; }
        }

        public double UFactor
        {
            get { return GetAttrib("UFactor").Double; }
            set { GetAttrib("UFactor").Double = value; }
        }

        /// <summary>
        /// UPower is a SmallInt, so it ranges from -32768 to 32767.
        /// </summary>
        public short UPower
        {
            get { return GetAttrib("UPower").Short; }
            set { GetAttrib("UPower").Short = value; }
        }

        public System.Guid AttribUnitNameID
        {
            get { return GetAttrib("AttribUnitNameID").Guid; }
            set { GetAttrib("AttribUnitNameID").Guid = value; }
        }
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        #endregion
        #region Constructors
        public CAttribUnitDef(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate) { }

        /// <summary>
        /// Sets only AttribUnitDefID; the other columns keep their initial attribute values.
        /// </summary>
        public CAttribUnitDef(CDatabase Database, System.Guid AttribUnitDefID)
            : base(Database)
        {
            GetAttrib("AttribUnitDefID").Guid = AttribUnitDefID;
        }

        /// <summary>
        /// Keeps the caller's AttribUnitDefID instead of generating one. UFactor arrives as a float
        /// and is widened to double, so 0.1f is stored as about 0.100000001490116, not 0.1.
        /// Revision is not set.
        /// </summary>
        public CAttribUnitDef(CDatabase Database, System.Guid ObjectID, System.Guid AttribUnitDefID, byte USequence, float UFactor, short UPower, System.Guid AttribUnitNameID)
            : base(Database)
        {
            GetAttrib("AttribUnitDefID").Guid = AttribUnitDefID;
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("USequence").Byte = USequence;
            GetAttrib("UFactor").Double = UFactor;
            GetAttrib("UPower").Short = UPower;
            GetAttrib("AttribUnitNameID").Guid = AttribUnitNameID;
        }


        /// <summary>
        /// Creates new Object and initializes the PKey with a new Guid
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="ObjectID"></param>
        public CAttribUnitDef(CDatabase Database, System.Guid ObjectID, byte USequence, float UFactor, short UPower, System.Guid AttribUnitNameID)
            : base(Database)
        {
            GetAttrib("AttribUnitDefID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("USequence").Byte = USequence;
            GetAttrib("UFactor").Double = UFactor;
            GetAttrib("UPower").Short = UPower;
            GetAttrib("AttribUnitNameID").Guid = AttribUnitNameID;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Method for initializing the table columns
        /// </summary>
        protected override void Init()
        {
            base.Init();

            // TableName must be set before the columns are added, matching the order used in every
            // Init in this document.
            TableName = "tabAttribUnitDef";

            AddAttrib(new CDbAttrib("AttribUnitDefID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("USequence", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UFactor", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UPower", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AttribUnitNameID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));

        }
        #endregion
    }
}
