/*
 * Presents one row of viewShiftBedFullDescription as a read-only object. The view joins location,
 * hall, bed, shift and shift-specific planning columns into one flat record. Init registers every
 * column with its SQL type, all as plain attributes with none flagged PKEY, and each property
 * reads or writes its column through GetAttrib under the same name. Float columns surface as
 * double, SmallInt as short, Int as int, DateTime as DateTime, NVarChar as string and
 * UniqueIdentifier as Guid. Update and Delete throw, so the setters only change in-memory values.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CShiftAttrib : CDbTable
    {
        #region Constructor, Properties and Abstract Methods
        /// <summary>
        /// Used by CShiftAttribSet to wrap each fetched row; bPopulate is handed to the base
        /// unchanged.
        /// </summary>
        public CShiftAttrib(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
        /// <summary>
        /// Calls the base with the database only.
        /// </summary>
        public CShiftAttrib(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
        }
        public override void Update()
        {
            // Every call throws NotSupportedException; nothing changed through the setters is
            // written back via this class.
            throw new NotSupportedException("This is read only object!");
        }
        public override void Delete()
        {
            // Deleting is refused in the same way as updating.
            throw new NotSupportedException("This is read only object!");
        }


        // Location
        public Guid LocationObjectID
        {
            // Guid taken from the UniqueIdentifier column LocationObjectID; this class does not
            // load the location itself.
            get { return GetAttrib("LocationObjectID").Guid; }
            set { GetAttrib("LocationObjectID").Guid = value; }
        }
        public string LocationName
        {
            // String from an NVarChar column; this class does not check for null or empty text.
            get { return GetAttrib("LocationName").String; }
            set { GetAttrib("LocationName").String = value; }
        }
        public string LocationDescription
        {
            get { return GetAttrib("LocationDescription").String; }
            set { GetAttrib("LocationDescription").String = value; }
        }

        // Hall
        public Guid HallObjectID
        {
            // Hall identifier as a Guid from its UniqueIdentifier column; any relation to the
            // location is defined by the view, not checked here.
            get { return GetAttrib("HallObjectID").Guid; }
            set { GetAttrib("HallObjectID").Guid = value; }
        }
        public string HallName
        {
            get { return GetAttrib("HallName").String; }
            set { GetAttrib("HallName").String = value; }
        }
        public string HallDescription
        {
            get { return GetAttrib("HallDescription").String; }
            set { GetAttrib("HallDescription").String = value; }
        }

        // Bed
        public Guid BedObjectID
        {
            // Bed identifier from the view row; the class keeps no link between BedObjectID and
            // the bed dimension columns beyond sharing the row.
            get { return GetAttrib("BedObjectID").Guid; }
            set { GetAttrib("BedObjectID").Guid = value; }
        }
        public string BedName
        {
            get { return GetAttrib("BedName").String; }
            set { GetAttrib("BedName").String = value; }
        }
        public string BedDescription
        {
            get { return GetAttrib("BedDescription").String; }
            set { GetAttrib("BedDescription").String = value; }
        }
        public double MaxLength
        {
            // Double read from a Float column; no unit conversion or lower bound is applied here.
            get { return GetAttrib("MaxLength").Double; }
            set { GetAttrib("MaxLength").Double = value; }
        }
        public double MaxWidth
        {
            get { return GetAttrib("MaxWidth").Double; }
            set { GetAttrib("MaxWidth").Double = value; }
        }
        public double MaxWeight
        {
            // Like the other bed limits, the weight is returned exactly as stored.
            get { return GetAttrib("MaxWeight").Double; }
            set { GetAttrib("MaxWeight").Double = value; }
        }
        public double GapX
        {
            // Gap values come straight from their Float columns; this class performs no arithmetic
            // with them.
            get { return GetAttrib("GapX").Double; }
            set { GetAttrib("GapX").Double = value; }
        }
        public double GapY
        {
            get { return GetAttrib("GapY").Double; }
            set { GetAttrib("GapY").Double = value; }
        }
        public double MaxHeight
        {
            get { return GetAttrib("MaxHeight").Double; }
            set { GetAttrib("MaxHeight").Double = value; }
        }
        public int Type
        {
            // Int column returned as a raw number; this class gives the values no meaning.
            get { return GetAttrib("Type").Int; }
            set { GetAttrib("Type").Int = value; }
        }


        // Shift
        public Guid ShiftID
        {
            // Shift identifier from the joined shift columns; it is a separate column from
            // ShiftAttribShiftID, and the class does not compare the two.
            get { return GetAttrib("ShiftID").Guid; }
            set { GetAttrib("ShiftID").Guid = value; }
        }
        public string ShiftName
        {
            get { return GetAttrib("ShiftName").String; }
            set { GetAttrib("ShiftName").String = value; }
        }
        public int ShiftNumber
        {
            // Int column named ShiftNumber here, while CShiftDef reads its shift number from a
            // column called Number in viewShiftDef.
            get { return GetAttrib("ShiftNumber").Int; }
            set { GetAttrib("ShiftNumber").Int = value; }
        }
        public string ShiftDescription
        {
            get { return GetAttrib("ShiftDescription").String; }
            set { GetAttrib("ShiftDescription").String = value; }
        }


        // Specific ShiftAttribs
        public Guid ShiftAttribShiftID
        {
            // Separate UniqueIdentifier column from the shift-specific attribute part of the view.
            get { return GetAttrib("ShiftAttribShiftID").Guid; }
            set { GetAttrib("ShiftAttribShiftID").Guid = value; }
        }
        public DateTime ShiftStartTime
        {
            // DateTime column. This class derives no length from start and end; a caller needing a
            // duration must subtract ShiftStartTime from ShiftEndTime itself.
            get { return GetAttrib("ShiftStartTime").DateTime; }
            set { GetAttrib("ShiftStartTime").DateTime = value; }
        }
        public DateTime ShiftEndTime
        {
            // Returned as stored; whether it lies after ShiftStartTime is not checked here.
            get { return GetAttrib("ShiftEndTime").DateTime; }
            set { GetAttrib("ShiftEndTime").DateTime = value; }
        }

        public string RelationName
        {
            // NVarChar column returned as a string without trimming.
            get { return GetAttrib("RelationName").String; }
            set { GetAttrib("RelationName").String = value; }
        }

        public double PlanningCompletenessValue
        {
            // Double from a Float column, paired below with a SmallInt criteria value that this
            // class does not interpret.
            get { return GetAttrib("PlanningCompletenessValue").Double; }
            set { GetAttrib("PlanningCompletenessValue").Double = value; }
        }
        public short PlanningCompletenessCriteria
        {
            // Short from a SmallInt column; the setter accepts any short.
            get { return GetAttrib("PlanningCompletenessCriteria").Short; }
            set { GetAttrib("PlanningCompletenessCriteria").Short = value; }
        }

        public short PlanningConstraintThickness
        {
            // The planning constraint and direction values are raw SmallInt codes; no enumeration
            // or range check is applied in this class.
            get { return GetAttrib("PlanningConstraintThickness").Short; }
            set { GetAttrib("PlanningConstraintThickness").Short = value; }
        }

        public short PlanningConstraintQuality
        {
            get { return GetAttrib("PlanningConstraintQuality").Short; }
            set { GetAttrib("PlanningConstraintQuality").Short = value; }
        }
        public short PlanningYDirection
        {
            get { return GetAttrib("PlanningYDirection").Short; }
            set { GetAttrib("PlanningYDirection").Short = value; }
        }
        public short PlanningXDirection
        {
            get { return GetAttrib("PlanningXDirection").Short; }
            set { GetAttrib("PlanningXDirection").Short = value; }
        }
        public short PlanningType
        {
            // Returned as a short; values beyond the 16-bit range cannot be stored through this
            // property.
            get { return GetAttrib("PlanningType").Short; }
            set { GetAttrib("PlanningType").Short = value; }
        }
        public double MaxElementWidth
        {
            // Element limits are doubles from Float columns, independent of the bed's MaxWidth and
            // MaxWeight columns.
            get { return GetAttrib("MaxElementWidth").Double; }
            set { GetAttrib("MaxElementWidth").Double = value; }
        }
        public double MaxElementWeight
        {
            get { return GetAttrib("MaxElementWeight").Double; }
            set { GetAttrib("MaxElementWeight").Double = value; }
        }
        public double DistanceBack
        {
            // Each of the four Distance columns is read separately; none is derived from another.
            get { return GetAttrib("DistanceBack").Double; }
            set { GetAttrib("DistanceBack").Double = value; }
        }
        public double DistanceFront
        {
            get { return GetAttrib("DistanceFront").Double; }
            set { GetAttrib("DistanceFront").Double = value; }
        }
        public double DistanceRight
        {
            get { return GetAttrib("DistanceRight").Double; }
            set { GetAttrib("DistanceRight").Double = value; }
        }
        public double DistanceLeft
        {
            get { return GetAttrib("DistanceLeft").Double; }
            set { GetAttrib("DistanceLeft").Double = value; }
        }
        public double DistanceBackConcrete
        {
            // Each Concrete distance is its own column, not computed from the matching plain
            // distance.
            get { return GetAttrib("DistanceBackConcrete").Double; }
            set { GetAttrib("DistanceBackConcrete").Double = value; }
        }
        public double DistanceFrontConcrete
        {
            get { return GetAttrib("DistanceFrontConcrete").Double; }
            set { GetAttrib("DistanceFrontConcrete").Double = value; }
        }
        public double DistanceRightConcrete
        {
            get { return GetAttrib("DistanceRightConcrete").Double; }
            set { GetAttrib("DistanceRightConcrete").Double = value; }
        }
        public double GapYConcrete
        {
            // Concrete gaps are stored separately from GapX and GapY and returned unchanged.
            get { return GetAttrib("GapYConcrete").Double; }
            set { GetAttrib("GapYConcrete").Double = value; }
        }
        public double GapXConcrete
        {
            get { return GetAttrib("GapXConcrete").Double; }
            set { GetAttrib("GapXConcrete").Double = value; }
        }
        public short PlanningConstraintExposition
        {
            // SmallInt code returned as a short, like the other planning constraints.
            get { return GetAttrib("PlanningConstraintExposition").Short; }
            set { GetAttrib("PlanningConstraintExposition").Short = value; }
        }
        public double DistanceLeftConcrete
        {
            // Declared last, after PlanningConstraintExposition, matching the order in which Init
            // registers it.
            get { return GetAttrib("DistanceLeftConcrete").Double; }
            set { GetAttrib("DistanceLeftConcrete").Double = value; }
        }


        #endregion
        #region CDbTable Related Members
        protected override void Init()
        {
            base.Init();

            // The view name that CShiftAttribSet also uses, so rows selected by that set carry
            // these columns.
            TableName = "viewShiftBedFullDescription";

            // Location
            AddAttrib(
                new CDbAttrib
                     (
                         "LocationObjectID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            // Registered as NVarChar, so values are read through the String accessor.
            AddAttrib(
                new CDbAttrib
                     (
                         "LocationName",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            AddAttrib(
                new CDbAttrib
                     (
                         "LocationDescription",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );


            // Hall
            AddAttrib(
                new CDbAttrib
                     (
                         "HallObjectID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            // The hall columns follow the same shape as the location columns: an ID, a name and a
            // description.
            AddAttrib(
                new CDbAttrib
                     (
                         "HallName",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            AddAttrib(
                new CDbAttrib
                     (
                         "HallDescription",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );



            // Bed
            AddAttrib(
                new CDbAttrib
                     (
                         "BedObjectID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            // Bed text columns are NVarChar, like the other name and description columns in this
            // view.
            AddAttrib(
                new CDbAttrib
                     (
                         "BedName",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            AddAttrib(
                new CDbAttrib
                     (
                         "BedDescription",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            // The bed dimension limits and gaps are all registered as Float, which surfaces as
            // double through the Double accessor.
            AddAttrib(
                new CDbAttrib
                     (
                         "MaxLength",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "MaxWidth",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "MaxWeight",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "GapX",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "GapY",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "MaxHeight",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            // Int type code for the bed, read through the Int accessor.
            AddAttrib(
                new CDbAttrib
                     (
                         "Type",
                         SqlDbType.Int,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );


            // Shift
            AddAttrib(
                new CDbAttrib
                     (
                         "ShiftID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            AddAttrib(
                new CDbAttrib
                     (
                         "ShiftName",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            // Int column, so ShiftNumber reads through the Int accessor rather than Short.
            AddAttrib(
                new CDbAttrib
                     (
                         "ShiftNumber",
                         SqlDbType.Int,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );
            AddAttrib(
                new CDbAttrib
                     (
                         "ShiftDescription",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );



            // Shift Attribs
            AddAttrib(
                new CDbAttrib
                     (
                         "ShiftAttribShiftID",
                         SqlDbType.UniqueIdentifier,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );



            // Both shift times are registered as DateTime and read through the DateTime accessor.
            AddAttrib(
                new CDbAttrib
                     (
                         "ShiftStartTime",
                         SqlDbType.DateTime,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );

            AddAttrib(
                new CDbAttrib
                     (
                         "ShiftEndTime",
                         SqlDbType.DateTime,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );


            // NVarChar column backing RelationName.
            AddAttrib(
                new CDbAttrib
                     (
                         "RelationName",
                         SqlDbType.NVarChar,
                         CDbAttrib.ATTRIB,
                         false
                     )
                );



            // Float column backing PlanningCompletenessValue.
            AddAttrib(
                new CDbAttrib
                     (
                         "PlanningCompletenessValue",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
               );
            // The planning codes from here on are SmallInt columns read through the Short
            // accessor.
            AddAttrib(
                new CDbAttrib
                     (
                         "PlanningCompletenessCriteria",
                         SqlDbType.SmallInt,
                         CDbAttrib.ATTRIB,
                         false
                     )
               );
            AddAttrib(
                new CDbAttrib
                     (
                         "PlanningConstraintThickness",
                         SqlDbType.SmallInt,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "PlanningConstraintQuality",
                         SqlDbType.SmallInt,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );

            AddAttrib(
              new CDbAttrib
                   (
                       "PlanningYDirection",
                       SqlDbType.SmallInt,
                       CDbAttrib.ATTRIB,
                       false
                   )
            );

            AddAttrib(
                new CDbAttrib
                     (
                         "PlanningXDirection",
                         SqlDbType.SmallInt,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );

            AddAttrib(
               new CDbAttrib
                    (
                        "PlanningType",
                        SqlDbType.SmallInt,
                        CDbAttrib.ATTRIB,
                        false
                    )
            );

            // Element limits are registered as Float.
            AddAttrib(
                new CDbAttrib
                     (
                         "MaxElementWidth",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
               );
            AddAttrib(
                new CDbAttrib
                     (
                         "MaxElementWeight",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
               );
            // The four plain distances are registered before their Concrete counterparts.
            AddAttrib(
               new CDbAttrib
                    (
                        "DistanceBack",
                        SqlDbType.Float,
                        CDbAttrib.ATTRIB,
                        false
                    )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "DistanceFront",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "DistanceRight",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "DistanceLeft",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );

            // The Concrete distance and gap columns are Float, like their plain counterparts.
            AddAttrib(
                new CDbAttrib
                     (
                         "DistanceBackConcrete",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "DistanceFrontConcrete",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "DistanceRightConcrete",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "GapYConcrete",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );
            AddAttrib(
                new CDbAttrib
                     (
                         "GapXConcrete",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );


            // SmallInt exposition code registered between the Concrete gap columns and
            // DistanceLeftConcrete.
            AddAttrib(
                new CDbAttrib
                     (
                         "PlanningConstraintExposition",
                         SqlDbType.SmallInt,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );

            // DistanceLeftConcrete is registered last, not next to the other Concrete distances.
            AddAttrib(
                new CDbAttrib
                     (
                         "DistanceLeftConcrete",
                         SqlDbType.Float,
                         CDbAttrib.ATTRIB,
                         false
                     )
            );


        }
        #endregion
    }
}
