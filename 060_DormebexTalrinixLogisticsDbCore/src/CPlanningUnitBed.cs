/*
 * Maps each row read from viewPlanningUnitBedBed to a CPlanningUnitBedBed whose typed properties
 * read and write named attributes, and wraps query results in a CPlanningUnitBedBedSet. Init
 * registers each attribute name with its SQL type, and each property looks its value up by that
 * same literal name, so the property list and Init must agree. The set holds either SQL text or a
 * prepared IDbCommand. Its indexer turns one row of the loaded DataSet table into a new, populated
 * CPlanningUnitBedBed. Update and Delete throw, so these objects serve for reading.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// One object per row of the view. Init registers no attribute as PKEY, unlike
    /// CPlanningUnitBedElement, which marks its ID column as the key.
    /// </summary>
    public class CPlanningUnitBedBed : CDbTable
    {
        /// <summary>
        /// Wraps an existing DataRow. The set's GetObject calls this with bPopulate true, so the
        /// attribute values come from that row.
        /// </summary>
        public CPlanningUnitBedBed(CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }
        /// <summary>
        /// Builds an object without a row, through the base constructor that takes only the
        /// database.
        /// </summary>
        public CPlanningUnitBedBed(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
        }

        /// <summary>
        /// Throws NotSupportedException, so changes made through the setters below cannot be
        /// written back by calling Update.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Throws as Update does, so code that handles every CDbTable alike must not call Delete on
        /// this type.
        /// </summary>
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Each property is a pass-through: getter and setter call GetAttrib with a literal name
        /// and use the accessor that matches the SqlDbType registered in Init, for example
        /// UniqueIdentifier to Guid, Float to Double, Bit to Bit and SmallInt to Short. If a string
        /// here is renamed without changing Init, the property asks for a name that was never
        /// registered.
        /// </summary>
        public Guid PlanningUnitBedID { get { return GetAttrib("PlanningUnitBedID").Guid; } set { GetAttrib("PlanningUnitBedID").Guid = value; } }
        public int PlanningUnitBedUnit { get { return GetAttrib("PlanningUnitBedUnit").Int; } set { GetAttrib("PlanningUnitBedUnit").Int = value; } }
        public int PlanningUnitBedStatus { get { return GetAttrib("PlanningUnitBedStatus").Int; } set { GetAttrib("PlanningUnitBedStatus").Int = value; } }
        public int PlanningUnitBedSawCuts { get { return GetAttrib("PlanningUnitBedSawCuts").Int; } set { GetAttrib("PlanningUnitBedSawCuts").Int = value; } }
        public int PlanningUnitBedCraneAction { get { return GetAttrib("PlanningUnitBedCraneAction").Int; } set { GetAttrib("PlanningUnitBedCraneAction").Int = value; } }
        public bool PlanningUnitBedLocked { get { return GetAttrib("PlanningUnitBedLocked").Bit; } set { GetAttrib("PlanningUnitBedLocked").Bit = value; } }
        public DateTime PlanningUnitBedStartDate { get { return GetAttrib("PlanningUnitBedStartDate").DateTime; } set { GetAttrib("PlanningUnitBedStartDate").DateTime = value; } }
        public DateTime PlanningUnitBedEndDate { get { return GetAttrib("PlanningUnitBedEndDate").DateTime; } set { GetAttrib("PlanningUnitBedEndDate").DateTime = value; } }
        public string PlanningUnitBedName { get { return GetAttrib("PlanningUnitBedName").String; } set { GetAttrib("PlanningUnitBedName").String = value; } }
        public double PlanningUnitBedLengthUsed { get { return GetAttrib("PlanningUnitBedLengthUsed").Double; } set { GetAttrib("PlanningUnitBedLengthUsed").Double = value; } }
        public double PlanningUnitBedAreaUsed { get { return GetAttrib("PlanningUnitBedAreaUsed").Double; } set { GetAttrib("PlanningUnitBedAreaUsed").Double = value; } }
        public int PlanningUnitBedNr { get { return GetAttrib("PlanningUnitBedNr").Int; } set { GetAttrib("PlanningUnitBedNr").Int = value; } }
        public int BedInHall { get { return GetAttrib("BedInHall").Int; } set { GetAttrib("BedInHall").Int = value; } }
        public double BedWidth { get { return GetAttrib("BedWidth").Double; } set { GetAttrib("BedWidth").Double = value; } }
        public double BedLength { get { return GetAttrib("BedLength").Double; } set { GetAttrib("BedLength").Double = value; } }
        public Guid BedID { get { return GetAttrib("BedID").Guid; } set { GetAttrib("BedID").Guid = value; } }
        public bool PlanningUnitBedSplitted { get { return GetAttrib("PlanningUnitBedSplitted").Bit; } set { GetAttrib("PlanningUnitBedSplitted").Bit = value; } }
        public double PlanningUnitBedSplitDistance { get { return GetAttrib("PlanningUnitBedSplitDistance").Double; } set { GetAttrib("PlanningUnitBedSplitDistance").Double = value; } }
        public double PlanningUnitBedSplitterWidth { get { return GetAttrib("PlanningUnitBedSplitterWidth").Double; } set { GetAttrib("PlanningUnitBedSplitterWidth").Double = value; } }
        public Guid FacilityTypID { get { return GetAttrib("FacilityTypID").Guid; } set { GetAttrib("FacilityTypID").Guid = value; } }
        public string BedName { get { return GetAttrib("BedName").String; } set { GetAttrib("BedName").String = value; } }
        public Guid PlanningUnitBedMaterialID { get { return GetAttrib("PlanningUnitBedMaterialID").Guid; } set { GetAttrib("PlanningUnitBedMaterialID").Guid = value; } }
        public double PlanningUnitBedThickness { get { return GetAttrib("PlanningUnitBedThickness").Double; } set { GetAttrib("PlanningUnitBedThickness").Double = value; } }
        public string PlanningUnitBedShift { get { return GetAttrib("PlanningUnitBedShift").String; } set { GetAttrib("PlanningUnitBedShift").String = value; } }
        public double PlanningCompletenessValue { get { return GetAttrib("PlanningCompletenessValue").Double; } set { GetAttrib("PlanningCompletenessValue").Double = value; } }
        /// <summary>
        /// The Planning properties from here on use Short because Init registers them as SmallInt,
        /// so the accessor type stays in step with the registered type.
        /// </summary>
        public short PlanningCompletenessCriteria { get { return GetAttrib("PlanningCompletenessCriteria").Short; } set { GetAttrib("PlanningCompletenessCriteria").Short = value; } }
        public short PlanningConstraintExposition { get { return GetAttrib("PlanningConstraintExposition").Short; } set { GetAttrib("PlanningConstraintExposition").Short = value; } }
        public short PlanningConstraintThickness { get { return GetAttrib("PlanningConstraintThickness").Short; } set { GetAttrib("PlanningConstraintThickness").Short = value; } }
        public short PlanningConstraintQuality { get { return GetAttrib("PlanningConstraintQuality").Short; } set { GetAttrib("PlanningConstraintQuality").Short = value; } }
        /// <summary>
        /// Here the property name and the attribute name differ. The property reads
        /// PlanningUnitBedReinforcementType, the name Init registers, so a search by property name
        /// will not find the column.
        /// </summary>
        public string PlanningReinforcementType { get { return GetAttrib("PlanningUnitBedReinforcementType").String; } set { GetAttrib("PlanningUnitBedReinforcementType").String = value; } }
        public short PlanningType { get { return GetAttrib("PlanningType").Short; } set { GetAttrib("PlanningType").Short = value; } }
        public short PlanningXDirection { get { return GetAttrib("PlanningXDirection").Short; } set { GetAttrib("PlanningXDirection").Short = value; } }
        public short PlanningYDirection { get { return GetAttrib("PlanningYDirection").Short; } set { GetAttrib("PlanningYDirection").Short = value; } }
        public string PlanningUnitBedMaterial { get { return GetAttrib("PlanningUnitBedMaterial").String; } set { GetAttrib("PlanningUnitBedMaterial").String = value; } }
        public string PlanningUnitBedExpositionClass { get { return GetAttrib("PlanningUnitBedExpositionClass").String; } set { GetAttrib("PlanningUnitBedExpositionClass").String = value; } }
        public double DistanceLeftConcrete { get { return GetAttrib("DistanceLeftConcrete").Double; } set { GetAttrib("DistanceLeftConcrete").Double = value; } }
        public double DistanceRightConcrete { get { return GetAttrib("DistanceRightConcrete").Double; } set { GetAttrib("DistanceRightConcrete").Double = value; } }
        public double DistanceFrontConcrete { get { return GetAttrib("DistanceFrontConcrete").Double; } set { GetAttrib("DistanceFrontConcrete").Double = value; } }
        public double DistanceBackConcrete { get { return GetAttrib("DistanceBackConcrete").Double; } set { GetAttrib("DistanceBackConcrete").Double = value; } }
        public double DistanceRight { get { return GetAttrib("DistanceRight").Double; } set { GetAttrib("DistanceRight").Double = value; } }
        public double DistanceFront { get { return GetAttrib("DistanceFront").Double; } set { GetAttrib("DistanceFront").Double = value; } }
        public double DistanceBack { get { return GetAttrib("DistanceBack").Double; } set { GetAttrib("DistanceBack").Double = value; } }
        public double DistanceLeft { get { return GetAttrib("DistanceLeft").Double; } set { GetAttrib("DistanceLeft").Double = value; } }
        public double MaxElementWeight { get { return GetAttrib("MaxElementWeight").Double; } set { GetAttrib("MaxElementWeight").Double = value; } }
        public double MaxElementWidth { get { return GetAttrib("MaxElementWidth").Double; } set { GetAttrib("MaxElementWidth").Double = value; } }
        public double GapXConcrete { get { return GetAttrib("GapXConcrete").Double; } set { GetAttrib("GapXConcrete").Double = value; } }
        public double GapYConcrete { get { return GetAttrib("GapYConcrete").Double; } set { GetAttrib("GapYConcrete").Double = value; } }
        public double GapX { get { return GetAttrib("GapX").Double; } set { GetAttrib("GapX").Double = value; } }
        public double GapY { get { return GetAttrib("GapY").Double; } set { GetAttrib("GapY").Double = value; } }
        public double MaxWeight { get { return GetAttrib("MaxWeight").Double; } set { GetAttrib("MaxWeight").Double = value; } }
        public double PlanningUnitBedUsedTime { get { return GetAttrib("PlanningUnitBedUsedTime").Double; } set { GetAttrib("PlanningUnitBedUsedTime").Double = value; } }

        /// <summary>
        /// Calls base.Init first and then assigns TableName, so the view name set here replaces any
        /// value the base set up.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // The set's Init assigns this same string. Keep the two equal when renaming, because
            // the set finds its loaded rows by this name.
            this.TableName = "viewPlanningUnitBedBed";

            // Every attribute is registered as CDbAttrib.ATTRIB with false as the last argument.
            // None is PKEY.
            this.AddAttrib(new CDbAttrib("PlanningUnitBedID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedUnit", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedStatus", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedSawCuts", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedCraneAction", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedLocked", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedLengthUsed", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedAreaUsed", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("BedInHall", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("BedWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("BedLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("BedID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedSplitted", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedSplitDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedSplitterWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("FacilityTypID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("BedName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedMaterialID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedThickness", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedShift", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));

            // Second group of attributes. The fully qualified System.Data.SqlDbType is the same
            // enum as the SqlDbType brought in by the using directive above.
            this.AddAttrib(new CDbAttrib("PlanningCompletenessValue", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningCompletenessCriteria", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningConstraintExposition", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningConstraintThickness", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningConstraintQuality", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            // Registered under the longer name that the PlanningReinforcementType property reads.
            this.AddAttrib(new CDbAttrib("PlanningUnitBedReinforcementType", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningType", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningXDirection", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningYDirection", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedMaterial", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PlanningUnitBedExpositionClass", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceLeftConcrete", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceRightConcrete", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceFrontConcrete", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceBackConcrete", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceRight", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceFront", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceBack", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DistanceLeft", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MaxElementWeight", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MaxElementWidth", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("GapXConcrete", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("GapYConcrete", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("GapX", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("GapY", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("MaxWeight", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            // Last registration. A new column needs both a line here and a property above with the
            // same name and a matching accessor type.
            this.AddAttrib(new CDbAttrib("PlanningUnitBedUsedTime", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
        }
    }
    /// <summary>
    /// Typed collection over a query result. This class keeps no object cache and builds a
    /// CPlanningUnitBedBed each time a row is accessed.
    /// </summary>
    public class CPlanningUnitBedBedSet : CDbSet
    {
        /// <summary>
        /// Hides the base indexer with new so that callers get the typed object. The cast holds
        /// because GetObject here only ever creates CPlanningUnitBedBed. Two reads of the same
        /// index return two different instances over the same DataRow.
        /// </summary>
        public new CPlanningUnitBedBed this[int nIndex]
        {
            get
            {
                return (CPlanningUnitBedBed)GetObject(nIndex);
            }
        }

        /// <summary>
        /// Finds the loaded DataTable by this set's TableName and wraps row nIndex, populating it
        /// from the row. An index outside 0 to Rows.Count-1 makes DataRowCollection throw
        /// IndexOutOfRangeException. A table name missing from the DataSet makes Tables return
        /// null, which leads to a NullReferenceException.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CPlanningUnitBedBed Table;
            Table = new CPlanningUnitBedBed(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return Table;
        }
        /// <summary>
        /// Uses the caller's SQL text as given. The columns it returns become the rows that
        /// GetObject wraps.
        /// </summary>
        internal CPlanningUnitBedBedSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            this.CommandText = csSqlCommand;
        }

        /// <summary>
        /// Selects every row and column of the source. TableName must already hold the view name
        /// when this body runs, or the command ends without a source name.
        /// </summary>
        internal CPlanningUnitBedBedSet(CDatabase Database)
            : base(Database)
        {
            this.CommandText = "SELECT * FROM " + this.TableName;
        }

        internal CPlanningUnitBedBedSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // TableName is concatenated into the format string first, and then {0} takes nCount.
            // For nCount 50 the text becomes SELECT TOP 50 * FROM viewPlanningUnitBedBed.
            this.CommandText = string.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
        }

        /// <summary>
        /// Takes a prepared command, including any parameters the caller put on it. It stores the
        /// command in objSelectCommand instead of building CommandText.
        /// </summary>
        internal CPlanningUnitBedBedSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            this.objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            // Must equal the string in CPlanningUnitBedBed.Init, because GetObject reads
            // DataSet.Tables under this name.
            this.TableName = "viewPlanningUnitBedBed";
        }


    }
}
