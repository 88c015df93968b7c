/*
 * Wraps one row of the viewProductionFacilityBed view as a read-only object. Its typed properties
 * cover the bed's dimensions, gaps, distances, overhangs, load limits, planning settings and
 * linked GUIDs. A second class runs a SELECT against the same view and hands out its rows as such
 * objects. Each property reads and writes a named attribute through GetAttrib, and Init registers
 * each of those names with its SQL type, so a property's string must match a name added in Init.
 * Update and Delete throw, so nothing set through the properties can be saved by this class. The
 * set's indexer reads rows from DataSet, which its FillData call fills through Populate.
 */
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Web.Services.Protocols;
using Newtonsoft.Json;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	//-------------------------------------------------------
	/// <summary>
	/// Produktionsbett (viewProductionFacilityBed)
	/// </summary>
	public class CProductionFacilityBed : CDbTable
	{
		//---------------------------------------
		public CProductionFacilityBed(CDatabase Database, System.Guid ObjectID)
			: base(Database)
		{
		}
		/// <summary>
		/// Builds the object from a DataRow produced by a query, as the set's GetObject does with
		/// bPopulate true; what happens with row and bPopulate is up to the base constructor.
		/// </summary>
		public CProductionFacilityBed(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Both write paths throw NotSupportedException, so the object stays a view: property
		/// setters still run, but no change made through them can be written back through Update or
		/// removed through Delete.
		/// </summary>
		public override void Update() { throw new System.NotSupportedException("This is read only object!"); }
		public override void Delete() { throw new System.NotSupportedException("This is read only object!"); }
		//---------------------------------------
		/// <summary>
		/// Identifizierung, Beliebiger aber unveraenderlicher Name der Instanz.
		/// </summary>
		public System.Guid ObjectID
		{
			// ObjectID is registered in Init as UniqueIdentifier, so it is read through the Guid
			// accessor; each property below follows the same pattern, picking Int, Short, Double,
			// Guid or String to match the SqlDbType its name is registered with.
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		/// <summary>
		/// <para>AttribBedplateCatID</para>
		/// <para>Default:32fc5e77-9af9-4822-afe9-1295f9ee8559</para>
		/// </summary>
		public System.Guid AttribBedplateCatID
		{
			// A GUID reference column; the Default shown in the summary is not assigned anywhere
			// in this class.
			get { return GetAttrib("AttribBedplateCatID").Guid; }
			set { GetAttrib("AttribBedplateCatID").Guid = value; }
		}
		/// <summary>
		/// <para>Type</para>
		/// <para>Default:1</para>
		/// </summary>
		public int Type
		{
			// Type is passed through as a plain int; no value is checked or mapped here.
			get { return GetAttrib("Type").Int; }
			set { GetAttrib("Type").Int = value; }
		}
		/// <summary>
		/// <para>BedLength</para>
		/// <para>Default:0</para>
		/// </summary>
		public double BedLength
		{
			// Float columns map to double; no unit conversion happens here, so lengths, weights
			// and gaps come back exactly as the view stores them.
			get { return GetAttrib("BedLength").Double; }
			set { GetAttrib("BedLength").Double = value; }
		}
		/// <summary>
		/// <para>MaxBedLast</para>
		/// <para>Default:0</para>
		/// </summary>
		public double MaxWeight
		{
			// Reads the column named MaxWeight even though the summary calls it MaxBedLast; the
			// string passed to GetAttrib, not the summary, decides which column is used.
			get { return GetAttrib("MaxWeight").Double; }
			set { GetAttrib("MaxWeight").Double = value; }
		}
		/// <summary>
		/// <para>BedLeergewicht</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DeadWeight
		{
			get { return GetAttrib("DeadWeight").Double; }
			set { GetAttrib("DeadWeight").Double = value; }
		}
		/// <summary>
		/// <para>X Abstand, Elementabstand X Richtung: bei betonieren</para>
		/// <para>Default:0</para>
		/// </summary>
		public double GapX
		{
			// GapX, GapY and GapZ are three independent columns; nothing here relates them to each
			// other or to the ...Concrete gaps further down.
			get { return GetAttrib("GapX").Double; }
			set { GetAttrib("GapX").Double = value; }
		}
		/// <summary>
		/// <para>Y Abstand, Elementabstand Y Richtung: bei betonieren</para>
		/// <para>Default:0</para>
		/// </summary>
		public double GapY
		{
			get { return GetAttrib("GapY").Double; }
			set { GetAttrib("GapY").Double = value; }
		}
		/// <summary>
		/// <para> Z Abstand, Elementabstand Z Richtung: bei betonieren</para>
		/// <para>Default:0</para>
		/// </summary>
		public double GapZ
		{
			get { return GetAttrib("GapZ").Double; }
			set { GetAttrib("GapZ").Double = value; }
		}
		/// <summary>
		/// <para>Bettenhoehe, max. Bettenhoehe</para>
		/// <para>Default:0</para>
		/// </summary>
		public double MaxHeight
		{
			// MaxHeight and MaxCountLayers are separate columns, and the class does not check one
			// against the other.
			get { return GetAttrib("MaxHeight").Double; }
			set { GetAttrib("MaxHeight").Double = value; }
		}
		/// <summary>
		/// <para>Schichten, maximal Anzahl Schichten von Elementen</para>
		/// <para>Default:0</para>
		/// </summary>
		public int MaxCountLayers
		{
			get { return GetAttrib("MaxCountLayers").Int; }
			set { GetAttrib("MaxCountLayers").Int = value; }
		}
		/// <summary>
		/// <para>BedBelastungsabgabe</para>
		/// <para>Default:1000</para>
		/// </summary>
		public double MaxPermAl
		{
			// Nothing in this class sets the 1000 given as the default for MaxPermAl or MaxPermAq;
			// Init registers both without a value.
			get { return GetAttrib("MaxPermAl").Double; }
			set { GetAttrib("MaxPermAl").Double = value; }
		}
		/// <summary>
		/// <para>Belastungsabgabe max. auf Hochstellung</para>
		/// <para>Default:1000</para>
		/// </summary>
		public double MaxPermAq
		{
			get { return GetAttrib("MaxPermAq").Double; }
			set { GetAttrib("MaxPermAq").Double = value; }
		}
		/// <summary>
		/// <para>Belastungswinkel</para>
		/// <para>Default:0</para>
		/// </summary>
		public double Angle
		{
			get { return GetAttrib("Angle").Double; }
			set { GetAttrib("Angle").Double = value; }
		}
		/// <summary>
		/// <para>PartitionWidth</para>
		/// <para>Default:0</para>
		/// </summary>
		public double PartitionWidth
		{
			get { return GetAttrib("PartitionWidth").Double; }
			set { GetAttrib("PartitionWidth").Double = value; }
		}
		/// <summary>
		/// <para>GapXConcrete</para>
		/// <para>Default:0</para>
		/// </summary>
		public double GapXConcrete
		{
			// The ...Concrete gaps and distances are separate columns from GapX, GapY and
			// DistanceLeft through DistanceBack; reading one never falls back to the other.
			get { return GetAttrib("GapXConcrete").Double; }
			set { GetAttrib("GapXConcrete").Double = value; }
		}
		/// <summary>
		/// <para>GapYConcrete</para>
		/// <para>Default:0</para>
		/// </summary>
		public double GapYConcrete
		{
			get { return GetAttrib("GapYConcrete").Double; }
			set { GetAttrib("GapYConcrete").Double = value; }
		}
		/// <summary>
		/// <para>DistanceLeftConcrete</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceLeftConcrete
		{
			get { return GetAttrib("DistanceLeftConcrete").Double; }
			set { GetAttrib("DistanceLeftConcrete").Double = value; }
		}
		/// <summary>
		/// <para>DistanceRightConcrete</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceRightConcrete
		{
			get { return GetAttrib("DistanceRightConcrete").Double; }
			set { GetAttrib("DistanceRightConcrete").Double = value; }
		}
		/// <summary>
		/// <para>DistanceFrontConcrete</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceFrontConcrete
		{
			get { return GetAttrib("DistanceFrontConcrete").Double; }
			set { GetAttrib("DistanceFrontConcrete").Double = value; }
		}
		/// <summary>
		/// <para>DistanceBackConcrete</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceBackConcrete
		{
			get { return GetAttrib("DistanceBackConcrete").Double; }
			set { GetAttrib("DistanceBackConcrete").Double = value; }
		}
		/// <summary>
		/// <para>DistanceLeft</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceLeft
		{
			get { return GetAttrib("DistanceLeft").Double; }
			set { GetAttrib("DistanceLeft").Double = value; }
		}
		/// <summary>
		/// <para>DistanceRight</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceRight
		{
			get { return GetAttrib("DistanceRight").Double; }
			set { GetAttrib("DistanceRight").Double = value; }
		}
		/// <summary>
		/// <para>DistanceFront</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceFront
		{
			get { return GetAttrib("DistanceFront").Double; }
			set { GetAttrib("DistanceFront").Double = value; }
		}
		/// <summary>
		/// <para>DistanceBack</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DistanceBack
		{
			get { return GetAttrib("DistanceBack").Double; }
			set { GetAttrib("DistanceBack").Double = value; }
		}
		/// <summary>
		/// <para>MaxElementWeight</para>
		/// <para>Default:0</para>
		/// </summary>
		public double MaxElementWeight
		{
			get { return GetAttrib("MaxElementWeight").Double; }
			set { GetAttrib("MaxElementWeight").Double = value; }
		}
		/// <summary>
		/// <para>MaxElementWidth</para>
		/// <para>Default:0</para>
		/// </summary>
		public double MaxElementWidth
		{
			get { return GetAttrib("MaxElementWidth").Double; }
			set { GetAttrib("MaxElementWidth").Double = value; }
		}
		/// <summary>
		/// <para>PlanningType</para>
		/// <para>Default:0</para>
		/// </summary>
		public short PlanningType
		{
			// PlanningType and the Planning* fields after it are SmallInt columns read as short,
			// so a setter cannot take a value outside -32768 to 32767.
			get { return GetAttrib("PlanningType").Short; }
			set { GetAttrib("PlanningType").Short = value; }
		}
		/// <summary>
		/// <para>PlanningXDirection</para>
		/// <para>Default:0</para>
		/// </summary>
		public short PlanningXDirection
		{
			get { return GetAttrib("PlanningXDirection").Short; }
			set { GetAttrib("PlanningXDirection").Short = value; }
		}
		/// <summary>
		/// <para>PlanningYDirection</para>
		/// <para>Default:0</para>
		/// </summary>
		public short PlanningYDirection
		{
			get { return GetAttrib("PlanningYDirection").Short; }
			set { GetAttrib("PlanningYDirection").Short = value; }
		}
		/// <summary>
		/// <para>PlanningConstraintQuality</para>
		/// <para>Default:0</para>
		/// </summary>
		public short PlanningConstraintQuality
		{
			get { return GetAttrib("PlanningConstraintQuality").Short; }
			set { GetAttrib("PlanningConstraintQuality").Short = value; }
		}
		/// <summary>
		/// <para>PlanningConstraintThickness</para>
		/// <para>Default:0</para>
		/// </summary>
		public short PlanningConstraintThickness
		{
			get { return GetAttrib("PlanningConstraintThickness").Short; }
			set { GetAttrib("PlanningConstraintThickness").Short = value; }
		}
		/// <summary>
		/// <para>PlanningConstraintExposition</para>
		/// <para>Default:0</para>
		/// </summary>
		public short PlanningConstraintExposition
		{
			get { return GetAttrib("PlanningConstraintExposition").Short; }
			set { GetAttrib("PlanningConstraintExposition").Short = value; }
		}
		/// <summary>
		/// <para>PlanningCompletenessCriteria</para>
		/// <para>Default:0</para>
		/// </summary>
		public short PlanningCompletenessCriteria
		{
			get { return GetAttrib("PlanningCompletenessCriteria").Short; }
			set { GetAttrib("PlanningCompletenessCriteria").Short = value; }
		}
		/// <summary>
		/// <para>PlanningCompletenessValue</para>
		/// <para>Default:0</para>
		/// </summary>
		public double PlanningCompletenessValue
		{
			// PlanningCompletenessValue is the one Planning* field registered as Float rather than
			// SmallInt, so it uses the Double accessor.
			get { return GetAttrib("PlanningCompletenessValue").Double; }
			set { GetAttrib("PlanningCompletenessValue").Double = value; }
		}
		/// <summary>
		/// <para>BedBreite</para>
		/// <para>Default:0</para>
		/// </summary>
		public double BedWidth
		{
			get { return GetAttrib("BedWidth").Double; }
			set { GetAttrib("BedWidth").Double = value; }
		}
		/// <summary>
		/// <para>Adresse</para>
		/// <para>Default:95d9da52-df37-48e6-a82d-245e082236bb</para>
		/// </summary>
		public System.Guid Address
		{
			// Address, ProductionFacilityTyp and AttribProductionFacilityID are GUID links to
			// other records; nothing in this class resolves them.
			get { return GetAttrib("Address").Guid; }
			set { GetAttrib("Address").Guid = value; }
		}
		/// <summary>
		/// <para>Gruppe</para>
		/// <para>Default:00000000-0000-0000-0000-000000000000</para>
		/// </summary>
		public System.Guid ProductionFacilityTyp
		{
			// Reads the ProductionFacilityTyp column although the summary names it Gruppe.
			get { return GetAttrib("ProductionFacilityTyp").Guid; }
			set { GetAttrib("ProductionFacilityTyp").Guid = value; }
		}
		/// <summary>
		/// <para>AttribProductionFacilityID</para>
		/// <para>Default:7726b0d5-111a-47bc-8995-d9b77de60dee</para>
		/// </summary>
		public System.Guid AttribProductionFacilityID
		{
			get { return GetAttrib("AttribProductionFacilityID").Guid; }
			set { GetAttrib("AttribProductionFacilityID").Guid = value; }
		}
		/// <summary>
		/// Bezeichnung des Bettes
		/// <para>Default:</para>
		/// </summary>
		public string Name
		{
			// Name and Description are NVarChar columns read through the String accessor; what an
			// SQL NULL turns into is left to CDbAttrib.
			get { return GetAttrib("Name").String; }
			set { GetAttrib("Name").String = value; }
		}
		/// <summary>
		/// <para>Beschreibung</para>
		/// <para>Default:</para>
		/// </summary>
		public string Description
		{
			get { return GetAttrib("Description").String; }
			set { GetAttrib("Description").String = value; }
		}
		/// <summary>
		/// <para>CountHorizontalStorages</para>
		/// <para>Default:0</para>
		/// </summary>
		public int Storing
		{
			// Reads the column named Storing as an int, although the summary calls it
			// CountHorizontalStorages.
			get { return GetAttrib("Storing").Int; }
			set { GetAttrib("Storing").Int = value; }
		}
		/// <summary>
		/// <para>FrameType</para>
		/// <para>Default:0</para>
		/// </summary>
		public int FrameType
		{
			get { return GetAttrib("FrameType").Int; }
			set { GetAttrib("FrameType").Int = value; }
		}
		/// <summary>
		/// <para>StopPositions</para>
		/// <para>Default:0</para>
		/// </summary>
		public int StopPositions
		{
			get { return GetAttrib("StopPositions").Int; }
			set { GetAttrib("StopPositions").Int = value; }
		}
		/// <summary>
		/// <para>Version</para>
		/// <para>Default:0</para>
		/// </summary>
		public short Version
		{
			get { return GetAttrib("Version").Short; }
			set { GetAttrib("Version").Short = value; }
		}
		/// <summary>
		/// <para>OverhangTop</para>
		/// <para>Default:0</para>
		/// </summary>
		public double OverhangTop
		{
			// The five Overhang* properties are separate Float columns; none is derived from the
			// bed's length or width here.
			get { return GetAttrib("OverhangTop").Double; }
			set { GetAttrib("OverhangTop").Double = value; }
		}
		/// <summary>
		/// <para>OverhangRight</para>
		/// <para>Default:0</para>
		/// </summary>
		public double OverhangRight
		{
			get { return GetAttrib("OverhangRight").Double; }
			set { GetAttrib("OverhangRight").Double = value; }
		}
		/// <summary>
		/// <para>OverhangLeft</para>
		/// <para>Default:0</para>
		/// </summary>
		public double OverhangLeft
		{
			get { return GetAttrib("OverhangLeft").Double; }
			set { GetAttrib("OverhangLeft").Double = value; }
		}
		/// <summary>
		/// <para>OverhangBack</para>
		/// <para>Default:0</para>
		/// </summary>
		public double OverhangBack
		{
			get { return GetAttrib("OverhangBack").Double; }
			set { GetAttrib("OverhangBack").Double = value; }
		}
		/// <summary>
		/// OverhangFront
		/// <para>Default:0</para>
		/// </summary>
		public double OverhangFront
		{
			get { return GetAttrib("OverhangFront").Double; }
			set { GetAttrib("OverhangFront").Double = value; }
		}
		//---------------------------------------
		protected override void Init()
		{
			// base.Init runs before TableName and the column list are set, so the base class's own
			// setup is already in place when this override adds to it.
			base.Init();
			//---
			TableName = "viewProductionFacilityBed";
			//---
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			// Each CDbAttrib pairs a column name with its SqlDbType. The names here must match the
			// strings the properties pass to GetAttrib, so adding a property also needs a matching
			// line in this list.
			AddAttrib(new CDbAttrib("AttribBedplateCatID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Type", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("BedLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaxWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DeadWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("GapX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("GapY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("GapZ", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaxHeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaxCountLayers", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaxPermAl", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaxPermAq", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Angle", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PartitionWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("GapXConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("GapYConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceLeftConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceRightConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceFrontConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceBackConcrete", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceLeft", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceRight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceFront", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DistanceBack", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaxElementWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaxElementWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			// These SmallInt registrations pair with the Short accessors used by the Planning*
			// properties; Version uses the same pairing.
			AddAttrib(new CDbAttrib("PlanningType", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningXDirection", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningYDirection", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningConstraintQuality", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningConstraintThickness", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningConstraintExposition", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningCompletenessCriteria", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningCompletenessValue", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("BedWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Address", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ProductionFacilityTyp", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("AttribProductionFacilityID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			// NVarChar registrations back the String accessors of Name and Description.
			AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Storing", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("FrameType", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StopPositions", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Version", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OverhangTop", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OverhangRight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OverhangLeft", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OverhangBack", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OverhangFront", SqlDbType.Float, CDbAttrib.ATTRIB, false));
		}
	}

	/// <summary>
	/// Collection of query results over viewProductionFacilityBed. The constructor chosen builds
	/// the SQL, FillData fills the DataSet, and the indexer wraps one row at a time.
	/// </summary>
	public class CProductionFacilityBedSet : CDbSet
	{
		//--------------------------------------------------
		public CProductionFacilityBed this[int nIndex]
		{
			// Casts what GetObject returns. GetObject builds a new CProductionFacilityBed on each
			// call, so two reads of the same index give two distinct objects.
			get { return (CProductionFacilityBed)GetObject(nIndex); }
		}
		//--------------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
			// Wraps row nIndex of the DataSet table named TableName with bPopulate true. An index
			// outside the row range throws from DataRowCollection, and the table must already be
			// present in DataSet.
			CProductionFacilityBed cTmp = new CProductionFacilityBed(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return(CDbTable)cTmp;
		}
		//--------------------------------------------------
		public CProductionFacilityBedSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			// The caller's SQL is stored unchanged as CommandText; it has to return the columns
			// registered in CProductionFacilityBed.Init for the wrappers' properties to find them.
			CommandText = csSqlCommand;
		}
		//--------------------------------------------------
		public CProductionFacilityBedSet(CDatabase Database) : base(Database)
		{
			// Builds the command from TableName, which Init sets, so the result is "SELECT * FROM
			// viewProductionFacilityBed" only if Init has run before this body.
			CommandText = "SELECT * FROM " + TableName;
		}
		//--------------------------------------------------
		public CProductionFacilityBedSet(CDatabase Database, int nCount) : base(Database)
		{
			// The table name is concatenated into the format string first, and nCount then fills
			// {0}; for nCount 10 the command becomes "SELECT TOP 10 * FROM
			// viewProductionFacilityBed".
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		//--------------------------------------------------
		public void FillData()
		{
			// Only forwards to Populate. Call it before using the indexer, which reads its rows
			// from DataSet.
			Populate();
		}

		//--------------------------------------------------
		protected override void Init()
		{
			// Uses the same view name as CProductionFacilityBed.Init; both the SELECT strings and
			// GetObject's table lookup depend on this name.
			base.Init();
			//---
			TableName = "viewProductionFacilityBed";
		}

	}
}
