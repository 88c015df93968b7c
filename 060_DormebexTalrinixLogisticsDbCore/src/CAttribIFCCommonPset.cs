/*
 * Maps a row of tabAttribIFCCommonPset onto typed properties for a referenced object: text values,
 * integer and bit flags, and floating measurements. Every property getter and setter goes through
 * GetAttrib with the column name, so a property only works once Init has registered that name with
 * AddAttrib. Init names the table and registers fourteen columns in the same order as the
 * properties. New records get a fresh Guid from their constructor, and the constructor taking
 * objectID also links the record to an object. The DataRow constructor hands an existing row to
 * the base class instead.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCCommonPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCCommonPsetID
        /// </summary>
        public System.Guid AttribIFCCommonPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCCommonPsetID").Guid); }
            set { GetAttrib("AttribIFCCommonPsetID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// ObjectID
        /// </summary>
        public System.Guid ObjectID
        {
            // Holds the Guid of the object these values are attached to; the objectID constructor
            // sets it, and the Database-only constructor leaves it to the caller.
            get { return (System.Guid)(GetAttrib("ObjectID").Guid); }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Reference
        /// </summary>
        public string Reference
        {
            // NVarChar columns are read and written as string with no length or format check in
            // this class.
            get { return (string)(GetAttrib("Reference").String); }
            set { GetAttrib("Reference").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// LoadBearing
        /// </summary>
        public int LoadBearing
        {
            // Stored in an Int column and exposed as int, not bool, even though IsExternal below
            // uses a Bit column; callers must not assume the two kinds of flag share a type.
            get { return (int)(GetAttrib("LoadBearing").Int); }
            set { GetAttrib("LoadBearing").Int = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// IsExternal
        /// </summary>
        public bool IsExternal
        {
            // Goes through the Bit accessor of the attribute, matching the SqlDbType.Bit column
            // registered in Init.
            get { return (bool)(GetAttrib("IsExternal").Bit); }
            set { GetAttrib("IsExternal").Bit = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AcousticRating
        /// </summary>
        public string AcousticRating
        {
            get { return (string)(GetAttrib("AcousticRating").String); }
            set { GetAttrib("AcousticRating").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// FireRating
        /// </summary>
        public string FireRating
        {
            get { return (string)(GetAttrib("FireRating").String); }
            set { GetAttrib("FireRating").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// ThermalTransmittance
        /// </summary>
        public double ThermalTransmittance
        {
            // Float columns map to double; the value is passed through as given, with no unit
            // conversion here.
            get { return (double)(GetAttrib("ThermalTransmittance").Double); }
            set { GetAttrib("ThermalTransmittance").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Slope
        /// </summary>
        public double Slope
        {
            get { return (double)(GetAttrib("Slope").Double); }
            set { GetAttrib("Slope").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// HandicapAccessible
        /// </summary>
        public int HandicapAccessible
        {
            // Another integer-typed flag, like LoadBearing and FireExit.
            get { return (int)(GetAttrib("HandicapAccessible").Int); }
            set { GetAttrib("HandicapAccessible").Int = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// FireExit
        /// </summary>
        public int FireExit
        {
            get { return (int)(GetAttrib("FireExit").Int); }
            set { GetAttrib("FireExit").Int = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Trade
        /// </summary>
        public string Trade
        {
            get { return (string)(GetAttrib("Trade").String); }
            set { GetAttrib("Trade").String = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Unit
        /// </summary>
        public string Unit
        {
            get { return (string)(GetAttrib("Unit").String); }
            set { GetAttrib("Unit").String = value; }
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
        /// Leaves both IDs unset by this class; only the constructors taking a CDatabase assign a
        /// new AttribIFCCommonPsetID.
        /// </summary>
        public CAttribIFCCommonPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCCommonPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCCommonPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // A new Guid is drawn for every instance, so the record's ID never comes from
            // objectID.
            this.AttribIFCCommonPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCCommonPset(CDatabase Database) : base(Database)
		{	
			this.AttribIFCCommonPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Called first so the base setup is in place before this class sets its table name and
            // registers columns.
            base.Init();

            this.TableName = "tabAttribIFCCommonPset";
            // Each AddAttrib pairs a column name with its SqlDbType, which must agree with the
            // accessor the property uses, for example Float with Double, Bit with Bit and NVarChar
            // with String.
            AddAttrib(new CDbAttrib("AttribIFCCommonPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Reference", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LoadBearing", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsExternal", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AcousticRating", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FireRating", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ThermalTransmittance", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Slope", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HandicapAccessible", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FireExit", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Trade", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Unit", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            // Revision is the last column; it is held as an int alongside the other values, and
            // nothing in this class changes it.
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
