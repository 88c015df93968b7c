/*
 * Maps one row of tabAttribBedplateCat onto typed properties, and provides a set class that
 * returns such rows as objects. Each property reads or writes a named attribute through GetAttrib,
 * and Init registers those names with their SQL types. Enum properties are stored as their int or
 * short value. A new record gets a fresh AttribBedplateCatID, the given ObjectID and, through
 * DefaultValues, starting values that partly depend on Type. SetValues copies the settings of
 * another record onto this one, and CAttribBedPlateCatSet wraps each DataSet row as a
 * CAttribBedPlateCat.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
  using System;
  using System.Data;
  
	//************************ class CAttribBedPlateCat ***************************

	public class CAttribBedPlateCat : CDbTable
	{
		/// <summary>
		/// Each property passes a fixed string to GetAttrib, and that string must match a name
		/// registered in Init. Renaming a column means changing both places. The accessor also has
		/// to match the registered SQL type: Float uses Double, Int uses Int and SmallInt uses
		/// Short.
		/// </summary>
		public System.Guid AttribBedplateCatID { get { return GetAttrib("AttribBedplateCatID").Guid; }
                    set { GetAttrib("AttribBedplateCatID").Guid = value; } }
		public System.Guid ObjectID { get { return GetAttrib("ObjectID").Guid; }
                    set { GetAttrib("ObjectID").Guid = value; } }
		public double MaxLength { get { return GetAttrib("MaxLength").Double; }
                    set { GetAttrib("MaxLength").Double = value; } }
		public double MaxWidth { get { return GetAttrib("MaxWidth").Double; }
                    set { GetAttrib("MaxWidth").Double = value; } }
		public double MaxWeight { get { return GetAttrib("MaxWeight").Double; }
                    set { GetAttrib("MaxWeight").Double = value; } }
		public double MaxElementWeight { get { return GetAttrib("MaxElementWeight").Double; }
                    set { GetAttrib("MaxElementWeight").Double = value; } }
		public double MaxElementWidth { get { return GetAttrib("MaxElementWidth").Double; }
                    set { GetAttrib("MaxElementWidth").Double = value; } }
		public double DeadWeight { get { return GetAttrib("DeadWeight").Double; }
                    set { GetAttrib("DeadWeight").Double = value; } }
		public double GapX { get { return GetAttrib("GapX").Double; }
                    set { GetAttrib("GapX").Double = value; } }
		public double GapY { get { return GetAttrib("GapY").Double; }
                    set { GetAttrib("GapY").Double = value; } }
		public double GapZ { get { return GetAttrib("GapZ").Double; }
                    set { GetAttrib("GapZ").Double = value; } }
		public double MaxHeight { get { return GetAttrib("MaxHeight").Double; }
                    set { GetAttrib("MaxHeight").Double = value; } }
		public int MaxCountLayers { get { return GetAttrib("MaxCountLayers").Int; }
                    set { GetAttrib("MaxCountLayers").Int = value; } }
		public double MaxPermAl { get { return GetAttrib("MaxPermAl").Double; }
                    set { GetAttrib("MaxPermAl").Double = value; } }
		public double MaxPermAq { get { return GetAttrib("MaxPermAq").Double; }
                    set { GetAttrib("MaxPermAq").Double = value; } }
		public double Angle { get { return GetAttrib("Angle").Double; }
                    set { GetAttrib("Angle").Double = value; } }
		public double PartitionWidth { get { return GetAttrib("PartitionWidth").Double; }
                    set { GetAttrib("PartitionWidth").Double = value; } }
		public int Type { get { return GetAttrib("Type").Int; }
                    set { GetAttrib("Type").Int = value; } }
		public double OverhangFront { get { return GetAttrib("OverhangFront").Double; }
                    set { GetAttrib("OverhangFront").Double = value; } }
        public double OverhangBack { get { return GetAttrib("OverhangBack").Double; }
                    set { GetAttrib("OverhangBack").Double = value; } }
        public double OverhangLeft { get { return GetAttrib("OverhangLeft").Double; }
                    set { GetAttrib("OverhangLeft").Double = value; } }
        public double OverhangRight { get { return GetAttrib("OverhangRight").Double; }
                    set { GetAttrib("OverhangRight").Double = value; } }
        public double OverhangTop { get { return GetAttrib("OverhangTop").Double; }
                    set { GetAttrib("OverhangTop").Double = value; } }
        /// <summary>
        /// These enums are stored in Int columns, so the getter casts the stored integer back to
        /// the enum without checking it. A number that is not a defined member still comes back as
        /// that number.
        /// </summary>
        public eFrameType FrameType { get { return (eFrameType)GetAttrib("FrameType").Int; }
                    set { GetAttrib("FrameType").Int = (int)value; } }
        public eStoring Storing { get { return (eStoring)GetAttrib("Storing").Int; }
                    set { GetAttrib("Storing").Int = (int)value; } }
        public eStopPosition StopPositions { get { return (eStopPosition)GetAttrib("StopPositions").Int; }
                    set { GetAttrib("StopPositions").Int = (int)value; } }

        public double GapXConcrete { get { return GetAttrib("GapXConcrete").Double; }
                  set { GetAttrib("GapXConcrete").Double = value; } }
        public double GapYConcrete { get { return GetAttrib("GapYConcrete").Double; }
                 set { GetAttrib("GapYConcrete").Double = value; } }
        public double DistanceLeftConcrete { get { return GetAttrib("DistanceLeftConcrete").Double; }
                 set { GetAttrib("DistanceLeftConcrete").Double = value; } }
        public double DistanceRightConcrete { get { return GetAttrib("DistanceRightConcrete").Double; }
                set { GetAttrib("DistanceRightConcrete").Double = value; } }
        public double DistanceFrontConcrete { get { return GetAttrib("DistanceFrontConcrete").Double; }
                set { GetAttrib("DistanceFrontConcrete").Double = value; } }
        public double DistanceBackConcrete { get { return GetAttrib("DistanceBackConcrete").Double; }
                set { GetAttrib("DistanceBackConcrete").Double = value; } }

        /// <summary>
        /// The planning settings use SmallInt columns, so each enum is narrowed to short on write.
        /// Only values that fit in a short survive unchanged.
        /// </summary>
        public ePlanningType PlanningType { get { return (ePlanningType)GetAttrib("PlanningType").Short; }
                       set { GetAttrib("PlanningType").Short = (short)value; } }
        public ePlanningXDirection PlanningXDirection { get { return (ePlanningXDirection)GetAttrib("PlanningXDirection").Short; }
                       set { GetAttrib("PlanningXDirection").Short = (short)value; } }
        public ePlanningYDirection PlanningYDirection { get { return (ePlanningYDirection)GetAttrib("PlanningYDirection").Short; }
                       set { GetAttrib("PlanningYDirection").Short = (short)value; } }
        public ePlanningConstraintType PlanningConstraintQuality { get { return (ePlanningConstraintType)GetAttrib("PlanningConstraintQuality").Short; }
                       set { GetAttrib("PlanningConstraintQuality").Short = (short)value; } }
        public ePlanningConstraintType PlanningConstraintThickness { get { return (ePlanningConstraintType)GetAttrib("PlanningConstraintThickness").Short; }
                       set { GetAttrib("PlanningConstraintThickness").Short = (short)value; } }
        public ePlanningConstraintType PlanningConstraintExposition { get { return (ePlanningConstraintType)GetAttrib("PlanningConstraintExposition").Short; }
                       set { GetAttrib("PlanningConstraintExposition").Short = (short)value; } }
        public ePercentageIndicator PlanningCompletenessCriteria { get { return (ePercentageIndicator)GetAttrib("PlanningCompletenessCriteria").Short; }
                       set { GetAttrib("PlanningCompletenessCriteria").Short = (short)value; } }
        public double PlanningCompletenessValue { get { return GetAttrib("PlanningCompletenessValue").Double; }
                       set { GetAttrib("PlanningCompletenessValue").Double = value; } }

        public double DistanceLeft { get { return GetAttrib("DistanceLeft").Double; }
                       set { GetAttrib("DistanceLeft").Double = value; } }
        public double DistanceRight { get { return GetAttrib("DistanceRight").Double; }
                       set { GetAttrib("DistanceRight").Double = value; } }
        public double DistanceFront { get { return GetAttrib("DistanceFront").Double; }
                       set { GetAttrib("DistanceFront").Double = value; } }
        public double DistanceBack { get { return GetAttrib("DistanceBack").Double; }
                       set { GetAttrib("DistanceBack").Double = value; } }
        public eAlternatingAlgorithm AlternatingAlgorithm { get { return (eAlternatingAlgorithm)GetAttrib("AlternatingAlgorithm").Short; }
                       set { GetAttrib("AlternatingAlgorithm").Short = (short)value; } }

        /// <summary>
        /// Revision is registered in Init, but DefaultValues does not set it and SetValues does not
        /// copy it.
        /// </summary>
        public int Revision { get { return GetAttrib("Revision").Int; }
                                    set { GetAttrib("Revision").Int = (int)value; } }
        public  eStopPosition FirstPosition { get { return (eStopPosition)GetAttrib("FirstPosition").Int; }
                                    set { GetAttrib("FirstPosition").Int = (int)value; } }
        public ePlacementDirecton PlacementDirection { get { return (ePlacementDirecton)GetAttrib("PlacementDirection").Int; }
                                    set { GetAttrib("PlacementDirection").Int = (int)value; } }
        public int Nr { get { return GetAttrib("Nr").Int; }
                                    set { GetAttrib("Nr").Int = (int)value; } }

        /// <summary>
        /// This constructor does no setup at all: it generates no ID, sets no ObjectID and applies
        /// no defaults.
        /// </summary>
        public CAttribBedPlateCat() {}

		/// <summary>
		/// Wraps an existing DataRow. It generates no ID and applies no defaults, so the values
		/// come from the row. The set class always passes true for bPopulate.
		/// </summary>
		public CAttribBedPlateCat (CDatabase Database, DataRow row, Boolean bPopulate)
				: base (Database, row, bPopulate){}

		/// <summary>
		/// Creates a new record for the given ObjectID without setting Type.
		/// </summary>
		public CAttribBedPlateCat (CDatabase Database, System.Guid ObjectID)
				: base (Database)
		{
			// A new Guid is generated for every instance, so two records built for the same
			// ObjectID still get different AttribBedplateCatIDs.
			GetAttrib("AttribBedplateCatID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
            // Type is not assigned in this constructor, so the switch in DefaultValues uses
            // whatever Type holds at this point.
            DefaultValues();
		}

        /// <summary>
        /// Same as the constructor above, but it stores Type before the defaults are applied.
        /// </summary>
        public CAttribBedPlateCat(CDatabase Database, System.Guid ObjectID, int Type) : base(Database) {
            GetAttrib("AttribBedplateCatID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            // Type must be set before DefaultValues runs, because the switch at the end of
            // DefaultValues reads it to choose the bed or table limits.
            GetAttrib("Type").Int = Type;
            DefaultValues();
        }

        /// <summary>
        /// Sets every property except the two IDs, Type and Revision. General limits come first and
        /// type-specific overrides last. It can be called again later to reset a record, and that
        /// also overwrites any limits the caller has changed.
        /// </summary>
        public void DefaultValues() {
            MaxLength = 15000;
            MaxWidth = 3000;
            MaxWeight = 10000;
            MaxElementWeight = 1000;
            MaxElementWidth = 2000;
            DeadWeight = 0;
            GapX = 0;
            GapY = 0;
            GapZ = 0;
            MaxHeight = 2500;
            MaxCountLayers = 8;
            MaxPermAl = 200;
            MaxPermAq = 200;
            Angle = 0;
            PartitionWidth = 500;
            OverhangFront = 0;
            OverhangBack = 0;
            OverhangLeft = 0;
            OverhangRight = 0;
            OverhangTop = 0;
            DistanceFront = 0;
            DistanceBack = 0;
            DistanceRight = 0;
            DistanceLeft = 0;
            DistanceFrontConcrete = 0;
            DistanceBackConcrete = 0;
            // Only the left and right concrete distances and the concrete gaps get non-zero
            // defaults. Every other distance and overhang starts at zero.
            DistanceRightConcrete = 200;
            DistanceLeftConcrete = 200;
            GapXConcrete = 200;
            GapYConcrete = 50;
            FrameType = eFrameType.Unknown;
            Storing = eStoring.Lying;
            StopPositions = eStopPosition.FrontRight;
            AlternatingAlgorithm = eAlternatingAlgorithm.Simple;
            FirstPosition = eStopPosition.FrontLeft;
            PlacementDirection = ePlacementDirecton.ZPositive;
            Nr = 0;
          
            // The planning defaults are linear planning, left to right and bottom to top. Each
            // constraint starts at Warning, and completeness is measured by used length with a
            // value of 70.
            PlanningType = ePlanningType.Linear;
            PlanningXDirection = ePlanningXDirection.LeftToRight;
            PlanningYDirection = ePlanningYDirection.BottomToTop;
            PlanningConstraintQuality = ePlanningConstraintType.Warning;
            PlanningConstraintThickness = ePlanningConstraintType.Warning;
            PlanningConstraintExposition = ePlanningConstraintType.Warning;
            PlanningCompletenessCriteria = ePercentageIndicator.UsedLength;
            PlanningCompletenessValue = 70;
          
            // Type is cast to BedPlateType. Any value other than Bed or Table keeps the general
            // limits above, for example MaxLength 15000 and MaxElementWeight 1000.
            switch ((BedPlateType)Type) {
               // For a bed: MaxLength 15000 becomes 100000, MaxWeight 10000 becomes 100000,
               // MaxElementWeight 1000 becomes 10000 and MaxElementWidth 2000 becomes 3000.
               // MaxWidth stays 3000.
               case BedPlateType.Bed: {
                        MaxLength = 100000;
                        MaxWeight = 100000;
                        MaxElementWeight = 10000;
                        MaxElementWidth = 3000;
               }
                         break;
               // A table only raises the per-element limits, to weight 10000 and width 3000.
               // MaxLength stays 15000 and MaxWeight stays 10000.
               case BedPlateType.Table: {
                        MaxElementWeight = 10000;
                        MaxElementWidth= 3000;
               }
                         break;
            }
        }
  
		/// <summary>
		/// base.Init runs first, then TableName and the attribute list are set. The set class uses
		/// the same table name string, so the two must be changed together.
		/// </summary>
		protected override void Init ()
		{
			base.Init();

			TableName = "tabAttribBedplateCat";

			// AttribBedplateCatID and ObjectID are both UniqueIdentifier columns. Both
			// constructors that take an ObjectID fill them before anything else.
			AddAttrib (new CDbAttrib ("AttribBedplateCatID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib (new CDbAttrib ("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY,false));
			// The limits, gaps, overhangs and distances are all Float columns, and their
			// properties use the Double accessor.
			AddAttrib (new CDbAttrib ("MaxLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("MaxWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaxWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("MaxElementWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaxElementWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("DeadWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("GapX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("GapY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("GapZ", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("MaxHeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			// MaxCountLayers is an Int column, and its default is 8 layers.
			AddAttrib (new CDbAttrib ("MaxCountLayers", SqlDbType.Int, CDbAttrib.ATTRIB, false));

			AddAttrib (new CDbAttrib ("MaxPermAl", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("MaxPermAq", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("Angle", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("PartitionWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("Type", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("OverhangFront", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("OverhangBack", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("OverhangLeft", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("OverhangRight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("OverhangTop", SqlDbType.Float, CDbAttrib.ATTRIB, false));

			// FrameType, Storing and StopPositions use Int columns, matching the int casts in
			// their properties.
			AddAttrib (new CDbAttrib ("FrameType", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("Storing", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib (new CDbAttrib ("StopPositions", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("GapXConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GapYConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistanceLeftConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistanceRightConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistanceFrontConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistanceBackConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));

            // The planning enums and AlternatingAlgorithm use SmallInt columns, matching the Short
            // accessor and short casts in their properties.
            AddAttrib(new CDbAttrib("PlanningType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningXDirection", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningYDirection", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("PlanningConstraintQuality", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningConstraintThickness", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningConstraintExposition", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("PlanningCompletenessValue", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlanningCompletenessCriteria", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("DistanceLeft", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistanceRight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistanceFront", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DistanceBack", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AlternatingAlgorithm", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));

            // FirstPosition and PlacementDirection are Int columns, even though they are enums
            // like the SmallInt planning settings above. Their properties therefore use Int.
            AddAttrib(new CDbAttrib("FirstPosition", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlacementDirection", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Nr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// Copies every setting from another record, including Type, but keeps this record's
        /// AttribBedplateCatID, ObjectID and Revision. The target keeps its identity and takes the
        /// source's configuration. If bedplateAttrib is null, the first read throws before anything
        /// is assigned.
        /// </summary>
        public void SetValues(CAttribBedPlateCat bedplateAttrib) {
            // Assignments go one at a time through the setters, so an exception part-way through
            // leaves the earlier values already changed.
            this.GapX = bedplateAttrib.GapX;
            this.GapY = bedplateAttrib.GapY;
            this.GapYConcrete = bedplateAttrib.GapYConcrete;
            this.GapXConcrete = bedplateAttrib.GapXConcrete;
            this.MaxLength = bedplateAttrib.MaxLength;
            this.MaxWeight = bedplateAttrib.MaxWeight;
            this.DeadWeight = bedplateAttrib.DeadWeight;
            this.MaxWidth = bedplateAttrib.MaxWidth;
            this.PartitionWidth = bedplateAttrib.PartitionWidth;
            this.Type = bedplateAttrib.Type;

            this.Angle = bedplateAttrib.Angle;
            this.GapZ = bedplateAttrib.GapZ;
            this.MaxCountLayers = bedplateAttrib.MaxCountLayers;
            this.MaxHeight = bedplateAttrib.MaxHeight;
            this.MaxPermAl = bedplateAttrib.MaxPermAl;
            this.MaxPermAq = bedplateAttrib.MaxPermAq;

            this.OverhangBack = bedplateAttrib.OverhangBack;
            this.OverhangFront = bedplateAttrib.OverhangFront;
            this.OverhangLeft = bedplateAttrib.OverhangLeft;
            this.OverhangRight = bedplateAttrib.OverhangRight;
            this.OverhangTop = bedplateAttrib.OverhangTop;

            this.DistanceLeftConcrete = bedplateAttrib.DistanceLeftConcrete;
            this.DistanceRightConcrete = bedplateAttrib.DistanceRightConcrete;
            this.DistanceFrontConcrete = bedplateAttrib.DistanceFrontConcrete;
            this.DistanceBackConcrete = bedplateAttrib.DistanceBackConcrete;

            this.DistanceLeft = bedplateAttrib.DistanceLeft;
            this.DistanceRight = bedplateAttrib.DistanceRight;
            this.DistanceFront = bedplateAttrib.DistanceFront;
            this.DistanceBack = bedplateAttrib.DistanceBack;
            this.FrameType = bedplateAttrib.FrameType;
            this.Storing = bedplateAttrib.Storing;
            this.StopPositions = bedplateAttrib.StopPositions;
            this.AlternatingAlgorithm = bedplateAttrib.AlternatingAlgorithm;

            this.FirstPosition = bedplateAttrib.FirstPosition;
            this.PlacementDirection = bedplateAttrib.PlacementDirection;
            this.Nr = bedplateAttrib.Nr;

            this.PlanningType = bedplateAttrib.PlanningType;
            this.PlanningXDirection = bedplateAttrib.PlanningXDirection;
            this.PlanningYDirection = bedplateAttrib.PlanningYDirection;
            this.PlanningConstraintQuality = bedplateAttrib.PlanningConstraintQuality;
            this.PlanningConstraintThickness = bedplateAttrib.PlanningConstraintThickness;
            this.PlanningConstraintExposition = bedplateAttrib.PlanningConstraintExposition;
            this.PlanningCompletenessCriteria = bedplateAttrib.PlanningCompletenessCriteria;
            this.PlanningCompletenessValue = bedplateAttrib.PlanningCompletenessValue;
            // The element limits are copied last but are still copied, so the target matches the
            // source in every property except the IDs and Revision.
            this.MaxElementWeight = bedplateAttrib.MaxElementWeight;
            this.MaxElementWidth = bedplateAttrib.MaxElementWidth;
        
        }
	}
	
	//************************ collection class CAttribBedPlateCatSet ***************************

	public class CAttribBedPlateCatSet : CDbSet
	{
		/// <summary>
		/// Hides the base indexer so callers get the typed object. Each read builds a new wrapper,
		/// so changes made through one read are not visible through another wrapper object.
		/// </summary>
		public new CAttribBedPlateCat this [int nIndex] 
		{
			get{	return (CAttribBedPlateCat)GetObject(nIndex); }
		}

		/// <summary>
		/// The index is used directly on the Rows collection of the TableName table in the DataSet.
		/// An index outside the loaded rows fails there.
		/// </summary>
		internal override CDbTable GetObject (int nIndex)
		{
			// Passes true for bPopulate, the same value CAttribBedSet passes for its rows.
			CAttribBedPlateCat cattribbedplatecat = new CAttribBedPlateCat(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return cattribbedplatecat;
		}

		/// <summary>
		/// Uses the caller's SQL text exactly as given. TableName is not applied here.
		/// </summary>
		internal CAttribBedPlateCatSet(CDatabase Database, string csSqlCommand)
		: base(Database)
		{
			CommandText = csSqlCommand;
		}

		/// <summary>
		/// Builds the query from TableName at construction, so the text reflects whatever TableName
		/// holds once base(Database) has returned.
		/// </summary>
		public CAttribBedPlateCatSet(CDatabase Database)
		: base(Database)
		{ CommandText = "SELECT * FROM " + TableName; }

		/// <summary>
		/// nCount goes into the format string. If TableName is tabAttribBedplateCat and nCount is
		/// 5, the text is SELECT TOP 5 * FROM tabAttribBedplateCat.
		/// </summary>
		internal CAttribBedPlateCatSet(CDatabase Database, int nCount)
		: base(Database)
		{ CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount); }

		/// <summary>
		/// Stores a ready command object instead of building command text, so this set's own query
		/// strings are not used.
		/// </summary>
		internal CAttribBedPlateCatSet(CDatabase Database, IDbCommand cmd)
		: base(Database)
		{ objSelectCommand = cmd; }

		/// <summary>
		/// Sets the same table name as CAttribBedPlateCat.Init. GetObject looks up the DataSet
		/// table by this name.
		/// </summary>
		protected override void Init ()
		{
				base.Init();
				TableName = "tabAttribBedplateCat";
		}
	}

}
