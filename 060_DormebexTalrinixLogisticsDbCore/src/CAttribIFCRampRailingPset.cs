/*
 * Maps a row of tabAttribIFCRampRailingPset onto typed properties: three floating measurements, an
 * integer flag and a revision number, plus the record's ID and the ID of the object it describes.
 * Every getter and setter passes through GetAttrib with the column name, which Init registers
 * together with the table name. Constructors either load an existing DataRow through the base
 * class or create a new record with a generated Guid. When an objectID is given, the new record is
 * also linked to that object.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribIFCRampRailingPset : CDbTable
    {
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// AttribIFCRampRailingPsetID
        /// </summary>
        public System.Guid AttribIFCRampRailingPsetID
        {
            get { return (System.Guid)(GetAttrib("AttribIFCRampRailingPsetID").Guid); }
            set { GetAttrib("AttribIFCRampRailingPsetID").Guid = value; }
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
        /// Diameter
        /// </summary>
        public double Diameter
        {
            // Float column read as double; no unit or range is applied here.
            get { return (double)(GetAttrib("Diameter").Double); }
            set { GetAttrib("Diameter").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// RequiredHeadroom
        /// </summary>
        public double RequiredHeadroom
        {
            get { return (double)(GetAttrib("RequiredHeadroom").Double); }
            set { GetAttrib("RequiredHeadroom").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// RequiredSlope
        /// </summary>
        public double RequiredSlope
        {
            // Read and written as double, like Diameter and RequiredHeadroom, with no conversion
            // in this class.
            get { return (double)(GetAttrib("RequiredSlope").Double); }
            set { GetAttrib("RequiredSlope").Double = value; }
        }

        //////////////////////////////////////////////////////////////
        /// <summary>
        /// HasNonSkidSurface
        /// </summary>
        public int HasNonSkidSurface
        {
            // An integer-typed flag, so any int passes through; it is not converted to bool.
            get { return (int)(GetAttrib("HasNonSkidSurface").Int); }
            set { GetAttrib("HasNonSkidSurface").Int = value; }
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
        /// Does no work of its own; no ID is generated on this path.
        /// </summary>
        public CAttribIFCRampRailingPset()
        {
            // do nothing
        }

        //----------------------------------------------------
        public CAttribIFCRampRailingPset(CDatabase Database,
			DataRow row, bool bPopulate) : base(Database, row, bPopulate)
        {
        }

        //----------------------------------------------------
		public CAttribIFCRampRailingPset(CDatabase Database, System.Guid objectID) : base(Database)
        {
            // The record's own ID comes from Guid.NewGuid on each call, independent of objectID.
            this.AttribIFCRampRailingPsetID = System.Guid.NewGuid();
            this.ObjectID = objectID; //rel
        }

        //----------------------------------------------------
		public CAttribIFCRampRailingPset(CDatabase Database) : base(Database)
		{	
			// Only the record ID is generated; ObjectID has to be set separately.
			this.AttribIFCRampRailingPsetID = System.Guid.NewGuid();
		}

        #endregion

        //----------------------------------------------------
        protected override void Init()
        {
            // Called first so that base setup happens before the table name and columns below.
            base.Init();

            this.TableName = "tabAttribIFCRampRailingPset";
            AddAttrib(new CDbAttrib("AttribIFCRampRailingPsetID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Each column's SqlDbType pairs with the accessor its property uses, Float with Double
            // and Int with Int, so a type changed here must also be changed in the matching
            // property.
            AddAttrib(new CDbAttrib("Diameter", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RequiredHeadroom", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RequiredSlope", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HasNonSkidSurface", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
