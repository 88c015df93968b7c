/*
 * Maps one row of tabAttribFileExportReinforcementSpacer onto typed properties, each reading or
 * writing a named attribute through GetAttrib. Init registers every column with its SqlDbType and
 * key flag, and the property accessors look attributes up by the same strings. The ObjectID
 * constructor creates a new record with a fresh record ID and zeroed settings, then runs
 * DefaultValues. GetCopyObjectsAttribute lists the setting columns that a copy or move carries
 * over, leaving out both IDs and Revision.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;

    // CDbTable: tabAttribFileExportReinforcementSpacer

    public class CAttribFileExportReinforcementSpacer : CDbTable
    {
        /// <summary>
        /// Record ID, which the ObjectID constructor fills with a new Guid; Init flags it as
        /// CDbAttrib.FKEY.
        /// </summary>
        public Guid AttribFileExportReinforcementSpacerID
        {
            get { return GetAttrib("AttribFileExportReinforcementSpacerID").Guid; }
            set { GetAttrib("AttribFileExportReinforcementSpacerID").Guid = value; }
        }

        /// <summary>
        /// The owning object's Guid, registered in Init as CDbAttrib.PKEY; the set's GetName
        /// matches rows on this column.
        /// </summary>
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        /// <summary>
        /// The only Bit column, so it uses the Bit accessor; the other settings use Int, String or
        /// Double to match the SqlDbType given in Init.
        /// </summary>
        public bool TransferLongitBars
        {
            get { return GetAttrib("TransferLongitBars").Bit; }
            set { GetAttrib("TransferLongitBars").Bit = value; }
        }

        /// <summary>
        /// Int columns use the Int accessor, registered as SqlDbType.Int; a mismatch between
        /// accessor and registered type would read the wrong typed slot.
        /// </summary>
        public int TransferCrossBars
        {
            get { return GetAttrib("TransferCrossBars").Int; }
            set { GetAttrib("TransferCrossBars").Int = value; }
        }

        public int TransferTopCrossBars
        {
            get { return GetAttrib("TransferTopCrossBars").Int; }
            set { GetAttrib("TransferTopCrossBars").Int = value; }
        }

        public int TransferSpacerTypeForCross
        {
            get { return GetAttrib("TransferSpacerTypeForCross").Int; }
            set { GetAttrib("TransferSpacerTypeForCross").Int = value; }
        }

        /// <summary>
        /// Stored as NVarChar text rather than a number; new records start it as String.Empty.
        /// </summary>
        public string TransferSpacerDiameter
        {
            get { return GetAttrib("TransferSpacerDiameter").String; }
            set { GetAttrib("TransferSpacerDiameter").String = value; }
        }

        /// <summary>
        /// Type1 to Type6 are six parallel NVarChar cover values, all reset to String.Empty by
        /// DefaultValues.
        /// </summary>
        public string Type1ConcrCover
        {
            get { return GetAttrib("Type1ConcrCover").String; }
            set { GetAttrib("Type1ConcrCover").String = value; }
        }

        public string Type2ConcrCover
        {
            get { return GetAttrib("Type2ConcrCover").String; }
            set { GetAttrib("Type2ConcrCover").String = value; }
        }

        public string Type3ConcrCover
        {
            get { return GetAttrib("Type3ConcrCover").String; }
            set { GetAttrib("Type3ConcrCover").String = value; }
        }

        public string Type4ConcrCover
        {
            get { return GetAttrib("Type4ConcrCover").String; }
            set { GetAttrib("Type4ConcrCover").String = value; }
        }

        public string Type5ConcrCover
        {
            get { return GetAttrib("Type5ConcrCover").String; }
            set { GetAttrib("Type5ConcrCover").String = value; }
        }

        public string Type6ConcrCover
        {
            get { return GetAttrib("Type6ConcrCover").String; }
            set { GetAttrib("Type6ConcrCover").String = value; }
        }

        /// <summary>
        /// Calc and Info pairs for the slab and both leaves are plain Int columns that start at 0.
        /// </summary>
        public int SlabCalc
        {
            get { return GetAttrib("SlabCalc").Int; }
            set { GetAttrib("SlabCalc").Int = value; }
        }

        public int SlabInfo
        {
            get { return GetAttrib("SlabInfo").Int; }
            set { GetAttrib("SlabInfo").Int = value; }
        }

        public int Leaf1Calc
        {
            get { return GetAttrib("Leaf1Calc").Int; }
            set { GetAttrib("Leaf1Calc").Int = value; }
        }

        public int Leaf1Info
        {
            get { return GetAttrib("Leaf1Info").Int; }
            set { GetAttrib("Leaf1Info").Int = value; }
        }

        public int Leaf2Calc
        {
            get { return GetAttrib("Leaf2Calc").Int; }
            set { GetAttrib("Leaf2Calc").Int = value; }
        }

        public int Leaf2Info
        {
            get { return GetAttrib("Leaf2Info").Int; }
            set { GetAttrib("Leaf2Info").Int = value; }
        }

        /// <summary>
        /// Per-bar count limits, Int columns that start at 0.
        /// </summary>
        public int MinNumberPerBar
        {
            get { return GetAttrib("MinNumberPerBar").Int; }
            set { GetAttrib("MinNumberPerBar").Int = value; }
        }

        public int MaxNumberPerBar
        {
            get { return GetAttrib("MaxNumberPerBar").Int; }
            set { GetAttrib("MaxNumberPerBar").Int = value; }
        }

        public int MaxNumberPerEdgeBar
        {
            get { return GetAttrib("MaxNumberPerEdgeBar").Int; }
            set { GetAttrib("MaxNumberPerEdgeBar").Int = value; }
        }

        /// <summary>
        /// Distance and offset values are Float columns, which SQL Server stores as 8-byte values
        /// matching a C# double.
        /// </summary>
        public double MinEdgeDistance
        {
            get { return GetAttrib("MinEdgeDistance").Double; }
            set { GetAttrib("MinEdgeDistance").Double = value; }
        }

        public double MinOffset
        {
            get { return GetAttrib("MinOffset").Double; }
            set { GetAttrib("MinOffset").Double = value; }
        }

        public double MaxOffset
        {
            get { return GetAttrib("MaxOffset").Double; }
            set { GetAttrib("MaxOffset").Double = value; }
        }

        public double MaxLoadCapacity
        {
            get { return GetAttrib("MaxLoadCapacity").Double; }
            set { GetAttrib("MaxLoadCapacity").Double = value; }
        }

        public double GirderMaxOffset
        {
            get { return GetAttrib("GirderMaxOffset").Double; }
            set { GetAttrib("GirderMaxOffset").Double = value; }
        }

        public double MinOffsetGirderSlab
        {
            get { return GetAttrib("MinOffsetGirderSlab").Double; }
            set { GetAttrib("MinOffsetGirderSlab").Double = value; }
        }

        public double MinOffsetLeaf1
        {
            get { return GetAttrib("MinOffsetLeaf1").Double; }
            set { GetAttrib("MinOffsetLeaf1").Double = value; }
        }

        public double MinOffsetLeaf2
        {
            get { return GetAttrib("MinOffsetLeaf2").Double; }
            set { GetAttrib("MinOffsetLeaf2").Double = value; }
        }

        /// <summary>
        /// Revision is set to 0 only by the ObjectID constructor; DefaultValues leaves it untouched
        /// and the copy list omits it.
        /// </summary>
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }


        /// <summary>
        /// Sets no attribute values and generates no record ID, unlike the ObjectID constructor.
        /// </summary>
        public CAttribFileExportReinforcementSpacer()
            : base()
        {
        }

        /// <summary>
        /// Wraps an existing DataRow; bPopulate goes straight to the base, and
        /// CAttribFileExportReinforcementSpacerSet.GetObject passes true.
        /// </summary>
        public CAttribFileExportReinforcementSpacer(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Creates a new record for one object: only the record ID is generated; ObjectID comes
        /// from the caller and every setting starts at false, 0 or String.Empty.
        /// </summary>
        public CAttribFileExportReinforcementSpacer(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribFileExportReinforcementSpacerID").Guid = Guid.NewGuid(); // always use a new GUID for the record ID

            // Ties the new record to the caller's object.
            GetAttrib("ObjectID").Guid = ObjectID;

            // Each setting gets an explicit starting value here, so none of them is left unset on
            // a new record.
            GetAttrib("TransferLongitBars").Bit = false;

            GetAttrib("TransferCrossBars").Int = 0;

            GetAttrib("TransferTopCrossBars").Int = 0;

            GetAttrib("TransferSpacerTypeForCross").Int = 0;

            GetAttrib("TransferSpacerDiameter").String = String.Empty;

            GetAttrib("Type1ConcrCover").String = String.Empty;

            GetAttrib("Type2ConcrCover").String = String.Empty;

            GetAttrib("Type3ConcrCover").String = String.Empty;

            GetAttrib("Type4ConcrCover").String = String.Empty;

            GetAttrib("Type5ConcrCover").String = String.Empty;

            GetAttrib("Type6ConcrCover").String = String.Empty;

            GetAttrib("SlabCalc").Int = 0;

            GetAttrib("SlabInfo").Int = 0;

            GetAttrib("Leaf1Calc").Int = 0;

            GetAttrib("Leaf1Info").Int = 0;

            GetAttrib("Leaf2Calc").Int = 0;

            GetAttrib("Leaf2Info").Int = 0;

            GetAttrib("MinNumberPerBar").Int = 0;

            GetAttrib("MaxNumberPerBar").Int = 0;

            GetAttrib("MaxNumberPerEdgeBar").Int = 0;

            GetAttrib("MinEdgeDistance").Double = 0;

            GetAttrib("MinOffset").Double = 0;

            GetAttrib("MaxOffset").Double = 0;

            GetAttrib("MaxLoadCapacity").Double = 0;

            GetAttrib("GirderMaxOffset").Double = 0;

            GetAttrib("MinOffsetGirderSlab").Double = 0;

            GetAttrib("MinOffsetLeaf1").Double = 0;

            GetAttrib("MinOffsetLeaf2").Double = 0;

            // Revision is set here and nowhere else in this class.
            GetAttrib("Revision").Int = 0;

            // Runs after the explicit assignments; it writes the same neutral values again, except
            // for both IDs and Revision.
            DefaultValues();
        }

        /// <summary>
        /// Resets every setting to false, 0 or String.Empty through the properties. ObjectID, the
        /// record ID and Revision keep their values, so it can clear an existing record without
        /// detaching it from its object.
        /// </summary>
        public void DefaultValues()
        {
            TransferLongitBars = false;

            TransferCrossBars = 0;

            TransferTopCrossBars = 0;

            TransferSpacerTypeForCross = 0;

            TransferSpacerDiameter = String.Empty;

            Type1ConcrCover = String.Empty;

            Type2ConcrCover = String.Empty;

            Type3ConcrCover = String.Empty;

            Type4ConcrCover = String.Empty;

            Type5ConcrCover = String.Empty;

            Type6ConcrCover = String.Empty;

            SlabCalc = 0;

            SlabInfo = 0;

            Leaf1Calc = 0;

            Leaf1Info = 0;

            Leaf2Calc = 0;

            Leaf2Info = 0;

            MinNumberPerBar = 0;

            MaxNumberPerBar = 0;

            MaxNumberPerEdgeBar = 0;

            MinEdgeDistance = 0;

            MinOffset = 0;

            MaxOffset = 0;

            MaxLoadCapacity = 0;

            GirderMaxOffset = 0;

            MinOffsetGirderSlab = 0;

            MinOffsetLeaf1 = 0;

            MinOffsetLeaf2 = 0;
        }

        /// <summary>
        /// Declares the column layout the properties depend on: each name registered here must
        /// match the string used in its property, or GetAttrib lookups on that name have no
        /// registered attribute behind them.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // Must match the table the spacer set selects from.
            this.TableName = "tabAttribFileExportReinforcementSpacer";
            // The record ID is registered with the CDbAttrib.FKEY flag.
            this.AddAttrib(new CDbAttrib("AttribFileExportReinforcementSpacerID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            // ObjectID carries the CDbAttrib.PKEY flag.
            this.AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            this.AddAttrib(new CDbAttrib("TransferLongitBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("TransferCrossBars", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("TransferTopCrossBars", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("TransferSpacerTypeForCross", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // String settings are registered as NVarChar, which pairs with the String accessor.
            this.AddAttrib(new CDbAttrib("TransferSpacerDiameter", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Type1ConcrCover", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Type2ConcrCover", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Type3ConcrCover", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Type4ConcrCover", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Type5ConcrCover", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));  
            this.AddAttrib(new CDbAttrib("Type6ConcrCover", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("SlabCalc", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("SlabInfo", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Leaf1Calc", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Leaf1Info", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Leaf2Calc", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Leaf2Info", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MinNumberPerBar", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MaxNumberPerBar", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MaxNumberPerEdgeBar", SqlDbType.Int, CDbAttrib.ATTRIB, false));        
            // Float here pairs with the Double accessor used by the matching property.
            this.AddAttrib(new CDbAttrib("MinEdgeDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MinOffset", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MaxOffset", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MaxLoadCapacity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("GirderMaxOffset", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MinOffsetGirderSlab", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MinOffsetLeaf1", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MinOffsetLeaf2", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            // Revision is registered like any other Int attribute, with the ATTRIB flag.
            this.AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// Names of the spacer attributes copied when copying / moving objects in the database
        /// </summary>
        /// <returns>names of the attributes to copy over</returns>
        public static string[] GetCopyObjectsAttribute()
        {
            // Returns the 28 setting names in registration order: the 31 attributes from Init
            // minus both Guid columns and Revision. Each call builds a new array.
            return new string[] { 
            "TransferLongitBars", 
            "TransferCrossBars", 
            "TransferTopCrossBars", 
            "TransferSpacerTypeForCross", 
            "TransferSpacerDiameter", 
            "Type1ConcrCover", 
            "Type2ConcrCover", 
            "Type3ConcrCover", 
            "Type4ConcrCover",
            "Type5ConcrCover",
            "Type6ConcrCover",
            "SlabCalc", 
            "SlabInfo", 
            "Leaf1Calc", 
            "Leaf1Info", 
            "Leaf2Calc", 
            "Leaf2Info", 
            "MinNumberPerBar", 
            "MaxNumberPerBar", 
            "MaxNumberPerEdgeBar",  
            "MinEdgeDistance",  
            "MinOffset", 
            "MaxOffset",
            "MaxLoadCapacity",
            "GirderMaxOffset",
            "MinOffsetGirderSlab",
            "MinOffsetLeaf1",
            "MinOffsetLeaf2" };
        }
    }
}
