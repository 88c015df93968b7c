/*
 * Maps one reinforcement record to tabAttribReinforcement. Every property reads or writes a named
 * column through GetAttrib, and Init registers a column for each property with its SQL type. Most
 * setters pass values straight through, but ReinforcementLength turns lengths under 0.0005 into
 * null and BVBSString turns null or empty text into null. Points and BendingRolls encode lists of
 * doubles into VarBinary bytes and keep a decoded list that is built on first read and dropped on
 * each set. The long constructor creates a record with a fresh ID and sends those four values
 * through their properties, so the same rules apply.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	// -------------------------------------------------------------------------
	// ---------------------------- CAttribReinforcement -----------------------
	// -------------------------------------------------------------------------
	public class CAttribReinforcement : CDbTable
	{
		#region property
		/// <summary>
		/// The record's own ID; the long constructor assigns a new GUID, and the ID-only
		/// constructor takes it from the argument.
		/// </summary>
		public Guid AttribReinforcementID
		{
			get { return GetAttrib("AttribReinforcementID").Guid; }
			set { GetAttrib("AttribReinforcementID").Guid = value; }
		}

		/// <summary>
		/// Links this record to its owning object; Init registers it with the PKEY flag, while the
		/// record's own ID gets FKEY.
		/// </summary>
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		/// <summary>
		/// PositionNumber, PositionNumberElement and PositionNumberProject are filled, in that
		/// order, by the long constructor's first three int arguments; swapping arguments there
		/// swaps these columns without any error.
		/// </summary>
		public int PositionNumber
		{
			get { return GetAttrib("PositionNumber").Int; }
			set { GetAttrib("PositionNumber").Int = value; }
		}

		public int PositionNumberElement
		{
			get { return GetAttrib("PositionNumberElement").Int; }
			set { GetAttrib("PositionNumberElement").Int = value; }
		}

		public int PositionNumberProject
		{
			get { return GetAttrib("PositionNumberProject").Int; }
			set { GetAttrib("PositionNumberProject").Int = value; }
		}

		/// <summary>
		/// The only position number the long constructor does not set, so a new record leaves it as
		/// the base class initialises it.
		/// </summary>
		public int PositionNumberCaster
		{
			get { return GetAttrib("PositionNumberCaster").Int; }
			set { GetAttrib("PositionNumberCaster").Int = value; }
		}

		public double BendingPinFactor
		{
			get { return GetAttrib("BendingPinFactor").Double; }
			set { GetAttrib("BendingPinFactor").Double = value; }
		}

		/// <summary>
		/// A GUID reference, like ReinforcementSteelGradeID; nothing here checks that it points to
		/// an existing row.
		/// </summary>
		public Guid ReinforcementDiameterID
		{
			get { return GetAttrib("ReinforcementDiameterID").Guid; }
			set { GetAttrib("ReinforcementDiameterID").Guid = value; }
		}

		public double ReinforcementLength
		{
			get { return GetAttrib("ReinforcementLength").Double; }
			set
			{
				// Values under 0.0005, including zero and every negative length, clear the column
				// to null instead of being stored. For example, 0.0004 becomes null, while 0.0005
				// and 1.25 are stored unchanged.
				if (value < 0.0005) // es macht 5 stellen nach dem komma wenig sinn
				{
					GetAttrib("ReinforcementLength").Value = null;
					return;
				}
				GetAttrib("ReinforcementLength").Double = value;
			}
		}

		public double ReinforcementDistance
		{
			get { return GetAttrib("ReinforcementDistance").Double; }
			set { GetAttrib("ReinforcementDistance").Double = value; }
		}

		/// <summary>
		/// Stored as given with no range check, so zero or negative counts pass through.
		/// </summary>
		public int NumberOfPieces
		{
			get { return GetAttrib("NumberOfPieces").Int; }
			set { GetAttrib("NumberOfPieces").Int = value; }
		}

		/// <summary>
		/// The three placement components are separate Float columns written independently; nothing
		/// here normalises them or checks that they form a nonzero vector.
		/// </summary>
		public double PlacementVectorDx
		{
			get { return GetAttrib("PlacementVectorDx").Double; }
			set { GetAttrib("PlacementVectorDx").Double = value; }
		}

		public double PlacementVectorDy
		{
			get { return GetAttrib("PlacementVectorDy").Double; }
			set { GetAttrib("PlacementVectorDy").Double = value; }
		}

		public double PlacementVectorDz
		{
			get { return GetAttrib("PlacementVectorDz").Double; }
			set { GetAttrib("PlacementVectorDz").Double = value; }
		}

		/// <summary>
		/// A Bit flag stored apart from the axis and angle columns; setting it does not touch them,
		/// and they keep their values when it is false.
		/// </summary>
		public bool RotationPlacement
		{
			get { return GetAttrib("RotationPlacement").Bit; }
			set { GetAttrib("RotationPlacement").Bit = value; }
		}

		/// <summary>
		/// The rotation axis is held as two points, P1 and P2, each split into X, Y and Z Float
		/// columns; nothing checks that the two points differ.
		/// </summary>
		public double RotationAxisP1_X
		{
			get { return GetAttrib("RotationAxisP1_X").Double; }
			set { GetAttrib("RotationAxisP1_X").Double = value; }
		}

		public double RotationAxisP1_Y
		{
			get { return GetAttrib("RotationAxisP1_Y").Double; }
			set { GetAttrib("RotationAxisP1_Y").Double = value; }
		}

		public double RotationAxisP1_Z
		{
			get { return GetAttrib("RotationAxisP1_Z").Double; }
			set { GetAttrib("RotationAxisP1_Z").Double = value; }
		}

		public double RotationAxisP2_X
		{
			get { return GetAttrib("RotationAxisP2_X").Double; }
			set { GetAttrib("RotationAxisP2_X").Double = value; }
		}

		public double RotationAxisP2_Y
		{
			get { return GetAttrib("RotationAxisP2_Y").Double; }
			set { GetAttrib("RotationAxisP2_Y").Double = value; }
		}

		public double RotationAxisP2_Z
		{
			get { return GetAttrib("RotationAxisP2_Z").Double; }
			set { GetAttrib("RotationAxisP2_Z").Double = value; }
		}

		/// <summary>
		/// Stored exactly as given; no unit conversion or wrapping into a range happens here, so
		/// 450 stays 450.
		/// </summary>
		public double RotationAngle
		{
			get { return GetAttrib("RotationAngle").Double; }
			set { GetAttrib("RotationAngle").Double = value; }
		}

		public int GroupNumber
		{
			get { return GetAttrib("GroupNumber").Int; }
			set { GetAttrib("GroupNumber").Int = value; }
		}

		public int CanalNumber
		{
			get { return GetAttrib("CanalNumber").Int; }
			set { GetAttrib("CanalNumber").Int = value; }
		}

		public bool InAllplotSet
		{
			get { return GetAttrib("InAllplotSet").Bit; }
			set { GetAttrib("InAllplotSet").Bit = value; }
		}

		/// <summary>
		/// The Begin and End pairs (overlap, hook, hook length, hook angle, hook segment count,
		/// bending shape) are independent columns, and no rule here ties one end to the other.
		/// </summary>
		public double OverlapLengthBegin
		{
			get { return GetAttrib("OverlapLengthBegin").Double; }
			set { GetAttrib("OverlapLengthBegin").Double = value; }
		}

		public double OverlapLengthEnd
		{
			get { return GetAttrib("OverlapLengthEnd").Double; }
			set { GetAttrib("OverlapLengthEnd").Double = value; }
		}

		/// <summary>
		/// Short properties map to SmallInt columns, so values are limited to -32768 through 32767,
		/// and an int must be cast by the caller before assignment.
		/// </summary>
		public short HookBegin
		{
			get { return GetAttrib("HookBegin").Short; }
			set { GetAttrib("HookBegin").Short = value; }
		}

		public short HookEnd
		{
			get { return GetAttrib("HookEnd").Short; }
			set { GetAttrib("HookEnd").Short = value; }
		}

		public double HookLengthBegin
		{
			get { return GetAttrib("HookLengthBegin").Double; }
			set { GetAttrib("HookLengthBegin").Double = value; }
		}

		public double HookLengthEnd
		{
			get { return GetAttrib("HookLengthEnd").Double; }
			set { GetAttrib("HookLengthEnd").Double = value; }
		}

		public double HookAngleBegin
		{
			get { return GetAttrib("HookAngleBegin").Double; }
			set { GetAttrib("HookAngleBegin").Double = value; }
		}

		public double HookAngleEnd
		{
			get { return GetAttrib("HookAngleEnd").Double; }
			set { GetAttrib("HookAngleEnd").Double = value; }
		}

		public short CountOfHookSegmentsBegin
		{
			get { return GetAttrib("CountOfHookSegmentsBegin").Short; }
			set { GetAttrib("CountOfHookSegmentsBegin").Short = value; }
		}

		public short CountOfHookSegmentsEnd
		{
			get { return GetAttrib("CountOfHookSegmentsEnd").Short; }
			set { GetAttrib("CountOfHookSegmentsEnd").Short = value; }
		}

		/// <summary>
		/// Unlike BVBSString, an empty string here goes to the attribute as it is and is not turned
		/// into null.
		/// </summary>
		public string BendingShapeBegin
		{
			get { return GetAttrib("BendingShapeBegin").String; }
			set { GetAttrib("BendingShapeBegin").String = value; }
		}

		public string BendingShapeEnd
		{
			get { return GetAttrib("BendingShapeEnd").String; }
			set { GetAttrib("BendingShapeEnd").String = value; }
		}

		public Guid ReinforcementSteelGradeID
		{
			get { return GetAttrib("ReinforcementSteelGradeID").Guid; }
			set { GetAttrib("ReinforcementSteelGradeID").Guid = value; }
		}

		/// <summary>
		/// Layer, position, producer, delivery and availability are plain SmallInt codes; this
		/// class maps them to no named values.
		/// </summary>
		public short ReinforcementLayer
		{
			get { return GetAttrib("ReinforcementLayer").Short; }
			set { GetAttrib("ReinforcementLayer").Short = value; }
		}

		public short ReinforcementPosition
		{
			get { return GetAttrib("ReinforcementPosition").Short; }
			set { GetAttrib("ReinforcementPosition").Short = value; }
		}

		public short ReinforcementProducer
		{
			get { return GetAttrib("ReinforcementProducer").Short; }
			set { GetAttrib("ReinforcementProducer").Short = value; }
		}

		public short ReinforcementDelivery
		{
			get { return GetAttrib("ReinforcementDelivery").Short; }
			set { GetAttrib("ReinforcementDelivery").Short = value; }
		}

		public short ReinforcementAvailability
		{
			get { return GetAttrib("ReinforcementAvailability").Short; }
			set { GetAttrib("ReinforcementAvailability").Short = value; }
		}

		/// <summary>
		/// Stored independently of FirstPointMainSegment; nothing here clears or ignores the point
		/// index when this flag is false.
		/// </summary>
		public bool IsFirstPointForMainSegmentSet
		{
			get { return GetAttrib("IsFirstPointForMainSegmentSet").Bit; }
			set { GetAttrib("IsFirstPointForMainSegmentSet").Bit = value; }
		}

		public short FirstPointMainSegment
		{
			get { return GetAttrib("FirstPointMainSegment").Short; }
			set { GetAttrib("FirstPointMainSegment").Short = value; }
		}

		public string BVBSString
		{
			get { return GetAttrib("BVBSString").String; }
			set
			{
				// Both null and an empty string clear the column to null; any other text, even a
				// single space, is stored as given.
				if (string.IsNullOrEmpty(value))
				{
					GetAttrib("BVBSString").Value = null;
					return;
				}
				GetAttrib("BVBSString").String = value;
			}
		}

		/// <summary>
		/// Lazily decoded copy of the Points column; null means not yet decoded, and the setter
		/// resets it so the next read decodes the newly stored bytes.
		/// </summary>
		private System.Collections.Generic.List<double> points;
		public System.Collections.Generic.List<double> Points
		{
			get
			{
				// Decoding runs only on the first read after construction or after a set; later
				// reads return the same list instance.
				if (points == null)
				{
					points = Converters.Converter_DoubleList.VarBinaryConvertTo(GetAttrib("Points").Binary);
				}
				// Changes made to the returned list are not written to the column; assign the list
				// back through the setter to store them.
				return points;
			}

			set
			{
				// A null or empty list clears the column to null rather than storing an encoded
				// empty list, so an empty list and null end up the same in the database.
				if ((null == value) || (0 == value.Count))
				{
					GetAttrib("Points").Value = null;
				}
				else
				{
					GetAttrib("Points").Binary = Converters.Converter_DoubleList.VarBinaryConvertFrom(value);
				}

				// The cache is dropped instead of keeping value, so a later read returns a list
				// decoded from the stored bytes, not the caller's list object.
				points = null;
			}
		}

		/// <summary>
		/// Cache for BendingRolls that works the same way as points: filled on first read and
		/// cleared by each set.
		/// </summary>
		private System.Collections.Generic.List<double> bendingRolls;
		public System.Collections.Generic.List<double> BendingRolls
		{
			get
			{
				if (bendingRolls == null)
				{
					// Same decode step as Points, applied to the BendingRolls column.
					bendingRolls = Converters.Converter_DoubleList.VarBinaryConvertTo(GetAttrib("BendingRolls").Binary);
				}
				return bendingRolls;
			}
			set
			{
				// As with Points, null and an empty list both store null.
				if ((null == value) || (0 == value.Count))
				{
					GetAttrib("BendingRolls").Value = null;
				}
				else
				{
					GetAttrib("BendingRolls").Binary = Converters.Converter_DoubleList.VarBinaryConvertFrom(value);
				}

				bendingRolls = null;
			}
		}

        /// <summary>
        /// No constructor in this class sets Revision.
        /// </summary>
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        #endregion property

		/// <summary>
		/// Passes no Database to the base class and sets no column.
		/// </summary>
		public CAttribReinforcement()
		{
		}

		/// <summary>
		/// Wraps an existing row; bPopulate is passed on unchanged, and no column is changed here.
		/// </summary>
		public CAttribReinforcement(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Sets only the ID column, leaving every other column as the base class starts it; the
		/// caller supplies the ID, and no new one is generated.
		/// </summary>
		public CAttribReinforcement(CDatabase Database, Guid attribreinforcementid)
			: base(Database)
		{
			this.GetAttrib("AttribReinforcementID").Guid = attribreinforcementid;
		}

		/// <summary>
		/// Creates a new record with a fresh ID from every argument; PositionNumberCaster and
		/// Revision have no parameter and stay unset.
		/// </summary>
		public CAttribReinforcement(CDatabase Database,
			Guid objectid,
			int positionnumber,
			int positionnumber_element,
			int positionnumber_project,
			double bendingpinfactor,
			Guid reinforcementdiameterID,
			double reinforcementlength,
			double reinforcementdistance,
			int numberofpieces,
			double placementvectordx,
			double placementvectordy,
			double placementvectordz,
			bool rotationplacement,
			double rotationaxisp1_x,
			double rotationaxisp1_y,
			double rotationaxisp1_z,
			double rotationaxisp2_x,
			double rotationaxisp2_y,
			double rotationaxisp2_z,
			double rotationangle,
			int groupnumber,
			int canalnumber,
			bool inallplotset,
			double overlaplengthbegin,
			double overlaplengthend,
			short hookbegin,
			short hookend,
			double hooklengthbegin,
			double hooklengthend,
			double hookanglebegin,
			double hookangleend,
			short countofhooksegmentsbegin,
			short countofhooksegmentsend,
			string bendingshapebegin,
			string bendingshapeend,
			Guid reinforcementsteelgradeID,
			short reinforcementlayer,
			short reinforcementposition,
			short reinforcementproducer,
			short reinforcementdelivery,
			short reinforcementavailability,
			bool isfirstpointformainsegmentset,
			short firstpointmainsegment,
			string bvbsstring,
			System.Collections.Generic.List<double> points,
			System.Collections.Generic.List<double> bendingRolls
		)
			: base(Database)
		{
			this.GetAttrib("AttribReinforcementID").Guid = System.Guid.NewGuid();
			this.GetAttrib("ObjectID").Guid = objectid;
			this.GetAttrib("PositionNumber").Int = positionnumber;
			this.GetAttrib("PositionNumberElement").Int = positionnumber_element;
			this.GetAttrib("PositionNumberProject").Int = positionnumber_project;
			this.GetAttrib("BendingPinFactor").Double = bendingpinfactor;
			this.GetAttrib("ReinforcementDiameterID").Guid = reinforcementdiameterID;
			// Goes through the property, not GetAttrib, so a length under 0.0005 is stored as
			// null, just as with a later assignment.
			this.ReinforcementLength = reinforcementlength;
			this.GetAttrib("ReinforcementDistance").Double = reinforcementdistance;
			this.GetAttrib("NumberOfPieces").Int = numberofpieces;
			this.GetAttrib("PlacementVectorDx").Double = placementvectordx;
			this.GetAttrib("PlacementVectorDy").Double = placementvectordy;
			this.GetAttrib("PlacementVectorDz").Double = placementvectordz;
			this.GetAttrib("RotationPlacement").Bit = rotationplacement;
			this.GetAttrib("RotationAxisP1_X").Double = rotationaxisp1_x;
			this.GetAttrib("RotationAxisP1_Y").Double = rotationaxisp1_y;
			this.GetAttrib("RotationAxisP1_Z").Double = rotationaxisp1_z;
			this.GetAttrib("RotationAxisP2_X").Double = rotationaxisp2_x;
			this.GetAttrib("RotationAxisP2_Y").Double = rotationaxisp2_y;
			this.GetAttrib("RotationAxisP2_Z").Double = rotationaxisp2_z;
			this.GetAttrib("RotationAngle").Double = rotationangle;
			this.GetAttrib("GroupNumber").Int = groupnumber;
			this.GetAttrib("CanalNumber").Int = canalnumber;
			this.GetAttrib("InAllplotSet").Bit = inallplotset;
			this.GetAttrib("OverlapLengthBegin").Double = overlaplengthbegin;
			this.GetAttrib("OverlapLengthEnd").Double = overlaplengthend;
			this.GetAttrib("HookBegin").Short = hookbegin;
			this.GetAttrib("HookEnd").Short = hookend;
			this.GetAttrib("HookLengthBegin").Double = hooklengthbegin;
			this.GetAttrib("HookLengthEnd").Double = hooklengthend;
			this.GetAttrib("HookAngleBegin").Double = hookanglebegin;
			this.GetAttrib("HookAngleEnd").Double = hookangleend;
			this.GetAttrib("CountOfHookSegmentsBegin").Short = countofhooksegmentsbegin;
			this.GetAttrib("CountOfHookSegmentsEnd").Short = countofhooksegmentsend;
			this.GetAttrib("BendingShapeBegin").String = bendingshapebegin;
			this.GetAttrib("BendingShapeEnd").String = bendingshapeend;
			this.GetAttrib("ReinforcementSteelGradeID").Guid = reinforcementsteelgradeID;
			this.GetAttrib("ReinforcementLayer").Short = reinforcementlayer;
			this.GetAttrib("ReinforcementPosition").Short = reinforcementposition;
			this.GetAttrib("ReinforcementProducer").Short = reinforcementproducer;
			this.GetAttrib("ReinforcementDelivery").Short = reinforcementdelivery;
			this.GetAttrib("ReinforcementAvailability").Short = reinforcementavailability;
			this.GetAttrib("IsFirstPointForMainSegmentSet").Bit = isfirstpointformainsegmentset;
			this.GetAttrib("FirstPointMainSegment").Short = firstpointmainsegment;
			// These three also use their properties, so an empty BVBS string and a null or empty
			// list become null columns, and the list caches are left null so the first reads
			// decode the stored bytes.
			this.BVBSString = bvbsstring;
			this.Points = points;
			this.BendingRolls = bendingRolls;
		}

		/// <summary>
		/// base.Init runs first, then the table name and one attribute per property are set. Each
		/// name passed to GetAttrib above must appear here, and a new column needs both a property
		/// and a matching AddAttrib.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribReinforcement";
			AddAttrib(new CDbAttrib("AttribReinforcementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));

            // Each SQL type here pairs with the accessor its property uses: Int with Int, Float
            // with Double, SmallInt with Short, Bit with Bit, NVarChar with String,
            // UniqueIdentifier with Guid and VarBinary with Binary.
            AddAttrib(new CDbAttrib("PositionNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PositionNumberElement", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PositionNumberProject", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PositionNumberCaster", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BendingPinFactor", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ReinforcementDiameterID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ReinforcementDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NumberOfPieces", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlacementVectorDx", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlacementVectorDy", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PlacementVectorDz", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationPlacement", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationAxisP1_X", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationAxisP1_Y", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationAxisP1_Z", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationAxisP2_X", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationAxisP2_Y", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationAxisP2_Z", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RotationAngle", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GroupNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CanalNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("InAllplotSet", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapLengthBegin", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OverlapLengthEnd", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HookBegin", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HookEnd", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HookLengthBegin", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HookLengthEnd", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HookAngleBegin", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HookAngleEnd", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CountOfHookSegmentsBegin", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CountOfHookSegmentsEnd", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BendingShapeBegin", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BendingShapeEnd", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementSteelGradeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementLayer", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementPosition", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementProducer", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementDelivery", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReinforcementAvailability", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsFirstPointForMainSegmentSet", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FirstPointMainSegment", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BVBSString", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            // Points and BendingRolls hold the byte form produced by Converter_DoubleList, not
            // individual numbers.
            AddAttrib(new CDbAttrib("Points", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BendingRolls", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
	}
}
