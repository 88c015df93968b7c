/*
 * Wraps one row of tabAttribFileExportSortingAdditionalParameters, holding a compress flag, a
 * maximum division offset and two band widths for an ObjectID and ReinfOrGird pair. The value
 * constructor first writes neutral values, false and 0.0, and then calls DefaultValues, which
 * replaces all four with fixed defaults. Init registers the columns. TableSelectObjects and
 * TableSelectColumns expose the two key columns in matching order, and GetCopyObjectsAttribute
 * names the four settings that DefaultValues assigns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    //-------------------------------------------------------------------------
    // class CAttribFileExportSortingAdditionalParameters
    //-------------------------------------------------------------------------
    public class CAttribFileExportSortingAdditionalParameters : CDbTable
    {
        //---------------------------------------------------------------------
        // property methods
        //---------------------------------------------------------------------
        public Guid AttribFileExportSortingAdditionalParametersID
        {
            // Each property reads or writes the attribute of the same column name, so renaming one
            // here also needs the matching name in Init.
            get { return GetAttrib("AttribFileExportSortingAdditionalParametersID").Guid; }
            set { GetAttrib("AttribFileExportSortingAdditionalParametersID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public bool CompressReinforcementElements
        {
            // Stored in a Bit column and read through the attribute's Bit accessor.
            get { return GetAttrib("CompressReinforcementElements").Bit; }
            set { GetAttrib("CompressReinforcementElements").Bit = value; }
        }

        public double MaxDivisionOffset
        {
            // The three double properties map to Float columns registered in Init.
            get { return GetAttrib("MaxDivisionOffset").Double; }
            set { GetAttrib("MaxDivisionOffset").Double = value; }
        }

        public double BandWidthForCoordinateX
        {
            get { return GetAttrib("BandWidthForCoordinateX").Double; }
            set { GetAttrib("BandWidthForCoordinateX").Double = value; }
        }

        public double BandWidthForCoordinateY
        {
            get { return GetAttrib("BandWidthForCoordinateY").Double; }
            set { GetAttrib("BandWidthForCoordinateY").Double = value; }
        }

        public int ReinfOrGird
        {
            get { return GetAttrib("ReinfOrGird").Int; }
            set { GetAttrib("ReinfOrGird").Int = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        //---------------------------------------------------------------------
        // consturctors and destructors
        //---------------------------------------------------------------------
        public CAttribFileExportSortingAdditionalParameters()
            : base()
        {

        }

        public CAttribFileExportSortingAdditionalParameters(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }

        /// <summary>
        /// Assigns a new Guid as ID, stores ObjectID and reinfORgird and starts Revision at 0. The
        /// false and 0.0 written next do not survive, because DefaultValues overwrites them before
        /// the constructor returns.
        /// </summary>
        public CAttribFileExportSortingAdditionalParameters(CDatabase Database, Guid ObjectID, int reinfORgird)
            : base(Database)
        {
            GetAttrib("AttribFileExportSortingAdditionalParametersID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("CompressReinforcementElements").Bit = false;
            GetAttrib("MaxDivisionOffset").Double = 0.0;
            GetAttrib("BandWidthForCoordinateX").Double = 0.0;
            GetAttrib("BandWidthForCoordinateY").Double = 0.0;
            GetAttrib("ReinfOrGird").Int = reinfORgird;
            GetAttrib("Revision").Int = 0;

            DefaultValues();
        }

        //---------------------------------------------------------------------
        // methods
        //---------------------------------------------------------------------
        public void DefaultValues()
        {
            // Unlike the sorting row, this sets its values with no condition. After a call
            // CompressReinforcementElements is true, MaxDivisionOffset is 600.0 and both band
            // widths are 10.0, whatever they held before. ObjectID, ReinfOrGird and Revision are
            // left as they are.
            CompressReinforcementElements = true;
            MaxDivisionOffset = 600.0;
            BandWidthForCoordinateX = 10.0;
            BandWidthForCoordinateY = 10.0;
        }

        //---------------------------------------------------------------------
        // overriden methods
        //---------------------------------------------------------------------

        protected override void Init()
        {
            // The base setup runs before the table name and columns are assigned.
            base.Init();

            TableName = "tabAttribFileExportSortingAdditionalParameters";

            AddAttrib(new CDbAttrib("AttribFileExportSortingAdditionalParametersID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            // Only ObjectID and ReinfOrGird are flagged PKEY, the same pair that
            // TableSelectColumns returns.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("CompressReinforcementElements", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaxDivisionOffset", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BandWidthForCoordinateX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BandWidthForCoordinateY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinfOrGird", SqlDbType.Int, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        public override object[] TableSelectObjects()
        {
            // Kept in the order of TableSelectColumns, ObjectID first and ReinfOrGird second, so
            // values pair with their columns by position.
            return new object[] { GetAttrib("ObjectID").Value, GetAttrib("ReinfOrGird").Value };
        }

        public override string[] TableSelectColumns()
        {
            return new string[] { "ObjectID", "ReinfOrGird" };
        }

        static public string[] GetCopyObjectsAttribute()
        {
            // Lists exactly the four settings that DefaultValues assigns, leaving out the ID, both
            // key columns and Revision.
            return new string[] { "CompressReinforcementElements", "MaxDivisionOffset", "BandWidthForCoordinateX", "BandWidthForCoordinateY" };
        }
    }
}
