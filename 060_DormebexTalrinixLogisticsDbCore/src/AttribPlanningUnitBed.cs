/*
 * Maps rows of tabAttribPlanningUnitBed to a typed object and describes queries that select them.
 * Each property reads or writes one named column through GetAttrib, and Init registers the table
 * name together with the column names, SQL types and key flags that those names refer to. The long
 * constructor fills a new row with a freshly generated ID plus the given values, while the DataRow
 * constructor wraps a row that already exists. CAttribPlanningUnitBedSet holds the SQL text or
 * command that picks rows, and its indexer turns the row at a position into a new
 * CAttribPlanningUnitBed.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// One instance stands for one row of the table. Every property goes through the base-class
	/// attribute whose name is the string passed to GetAttrib, so that string must match a name
	/// registered in Init.
	/// </summary>
	public class CAttribPlanningUnitBed : CDbTable
	{
		/// <summary>
		/// The property name and the column string "AttribPlanningUnitBedID" differ, so code that
		/// looks up the column by name must use the string, not the property name.
		/// </summary>
		public Guid AttriPlanningUnitBedID
		{
			get { return GetAttrib( "AttribPlanningUnitBedID" ).Guid; }
			set { GetAttrib( "AttribPlanningUnitBedID" ).Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib( "ObjectID" ).Guid; }
			set { GetAttrib( "ObjectID" ).Guid = value; }
		}
		public int Nr
		{
			get { return GetAttrib( "Nr" ).Int; }
			set { GetAttrib( "Nr" ).Int = value; }
		}
		public int Unit
		{
			get { return GetAttrib( "Unit" ).Int; }
			set { GetAttrib( "Unit" ).Int = value; }
		}
		public int SawCuts
		{
			get { return GetAttrib( "SawCuts" ).Int; }
			set { GetAttrib( "SawCuts" ).Int = value; }
		}
		public int CraneActions
		{
			get { return GetAttrib( "CraneActions" ).Int; }
			set { GetAttrib( "CraneActions" ).Int = value; }
		}
		/// <summary>
		/// Locked is read and written as a bit here, while the long constructor stores it through
		/// the Byte accessor from a byte argument.
		/// </summary>
		public bool Locked
		{
			get { return GetAttrib( "Locked" ).Bit; }
			set { GetAttrib( "Locked" ).Bit = value; }
		}
		public double UsedLength
		{
			get { return GetAttrib( "UsedLength" ).Double; }
			set { GetAttrib( "UsedLength" ).Double = value; }
		}
		public double UsedArea
		{
			get { return GetAttrib( "UsedArea" ).Double; }
			set { GetAttrib( "UsedArea" ).Double = value; }
		}
		public bool Splitted
		{
			get { return GetAttrib( "Splitted" ).Bit; }
			set { GetAttrib( "Splitted" ).Bit = value; }
		}
		public double SplitDistance
		{
			get { return GetAttrib( "SplitDistance" ).Double; }
			set { GetAttrib( "SplitDistance" ).Double = value; }
		}
		public double SplitterWidth
		{
			get { return GetAttrib( "SplitterWidth" ).Double; }
			set { GetAttrib( "SplitterWidth" ).Double = value; }
		}
		public Guid MaterialID
		{
			get { return GetAttrib( "MaterialID" ).Guid; }
			set { GetAttrib( "MaterialID" ).Guid = value; }
		}
		public string Material
		{
			get { return GetAttrib( "Material" ).String; }
			set { GetAttrib( "Material" ).String = value; }
		}
		public string ExpositionClass
		{
			get { return GetAttrib( "ExpositionClass" ).String; }
			set { GetAttrib( "ExpositionClass" ).String = value; }
		}
		public string ReinforcementType
		{
			get { return GetAttrib( "ReinforcementType" ).String; }
			set { GetAttrib( "ReinforcementType" ).String = value; }
		}
		public double Thickness
		{
			get { return GetAttrib( "Thickness" ).Double; }
			set { GetAttrib( "Thickness" ).Double = value; }
		}
		public double UsedTime
		{
			get { return GetAttrib( "UsedTime" ).Double; }
			set { GetAttrib( "UsedTime" ).Double = value; }
		}
		public int Revision
		{
			get { return GetAttrib( "Revision" ).Int; }
			set { GetAttrib( "Revision" ).Int = value; }
		}

		public CAttribPlanningUnitBed() : base()
		{
		}
			
		/// <summary>
		/// Wraps an existing DataRow and passes bPopulate on unchanged;
		/// CAttribPlanningUnitBedSet.GetObject always passes true.
		/// </summary>
		public CAttribPlanningUnitBed(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// The arguments do not follow the property order: after materialID come expositionclass,
		/// material, thickness and then reinforcementType, so positional callers must match that
		/// order. Revision and UsedTime are not assigned here.
		/// </summary>
		public CAttribPlanningUnitBed(CDatabase Database, Guid ObjectID, int nr, int unit, int sawCuts, int craneActions, byte locked, double usedLength, double usedArea,
			bool splitted, double splitDistance, double splitterWidth, Guid materialID,  string expositionclass, string material,  double thickness, string reinforcementType) :
            base( Database )
		{
			// Each row built this way gets a newly generated ID, so two calls with the same
			// arguments still yield two distinct IDs.
			GetAttrib( "AttribPlanningUnitBedID" ).Guid = Guid.NewGuid();

			GetAttrib( "ObjectID" ).Guid = ObjectID;
			GetAttrib( "Nr" ).Int = nr;
			GetAttrib( "Unit" ).Int = unit;
			GetAttrib( "SawCuts" ).Int = sawCuts;
			GetAttrib( "CraneActions" ).Int = craneActions;
			// locked arrives as a byte, while Init registers the column as SqlDbType.Bit.
			GetAttrib( "Locked" ).Byte = locked;
			GetAttrib( "UsedLength" ).Double = usedLength;
			GetAttrib( "UsedArea" ).Double = usedArea;
			GetAttrib( "Splitted" ).Bit = splitted;
			GetAttrib( "SplitDistance" ).Double = splitDistance;
			GetAttrib( "SplitterWidth" ).Double = splitterWidth;
			GetAttrib( "MaterialID" ).Guid = materialID;
			GetAttrib( "ExpositionClass" ).String = expositionclass;
			GetAttrib( "Material" ).String = material;
			GetAttrib( "ReinforcementType" ).String = reinforcementType;
			GetAttrib( "Thickness" ).Double = thickness;
		}
		
		/// <summary>
		/// base.Init runs first. This class then names its table and registers nineteen columns,
		/// and each AddAttrib name is the key that the properties above pass to GetAttrib.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			
			TableName = "tabAttribPlanningUnitBed";
			
			// Here the generated ID is flagged FKEY and ObjectID PKEY, the opposite of the flags
			// CAttribProductType uses for its own pair.
			AddAttrib( new CDbAttrib(  "AttribPlanningUnitBedID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false) );
			AddAttrib( new CDbAttrib(  "ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false) );
			AddAttrib( new CDbAttrib(  "Nr", SqlDbType.Int, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Unit", SqlDbType.Int, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "SawCuts", SqlDbType.Int, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "CraneActions", SqlDbType.Int, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Locked", SqlDbType.Bit, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "UsedLength", SqlDbType.Float, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "UsedArea", SqlDbType.Float, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Splitted", SqlDbType.Bit, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "SplitDistance", SqlDbType.Float, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "SplitterWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Thickness", SqlDbType.Float, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "ExpositionClass", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Material", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "MaterialID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "ReinforcementType", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "UsedTime", SqlDbType.Float, CDbAttrib.ATTRIB, false) );
		}	
	}

	/// <summary>
	/// Describes a query over tabAttribPlanningUnitBed and hands out the resulting rows as
	/// CAttribPlanningUnitBed objects.
	/// </summary>
	public class CAttribPlanningUnitBedSet : CDbSet
	{
		/// <summary>
		/// Each read calls GetObject, so two reads of the same index return two separate objects
		/// over the same DataRow.
		/// </summary>
		public CAttribPlanningUnitBed this[int nIndex]
		{
			get { return (CAttribPlanningUnitBed) GetObject( nIndex ); }
		}
		
		/// <summary>
		/// Reads the row at nIndex from the DataSet table named TableName. An index outside the row
		/// count throws from the Rows collection, and a table name not in the DataSet makes
		/// Tables[TableName] return null, so the access throws.
		/// </summary>
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribPlanningUnitBed obj = new CAttribPlanningUnitBed( Database, DataSet.Tables[ TableName ].Rows[nIndex], true );
			return obj;
		}

		/// <summary>
		/// The given SQL text becomes the select command unchanged.
		/// </summary>
		internal CAttribPlanningUnitBedSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}
		
		public CAttribPlanningUnitBedSet(CDatabase Database) : base(Database)
		{
			// The query takes TableName as it stands when this body runs; Init is where this class
			// assigns it.
			CommandText = "SELECT * FROM " +  TableName;
		}		
		
		internal CAttribPlanningUnitBedSet(CDatabase Database, int nCount) : base(Database)
		{
			// nCount is formatted into TOP. For example, nCount 5 with TableName set to
			// tabAttribPlanningUnitBed gives "SELECT TOP 5 * FROM tabAttribPlanningUnitBed".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		
		internal CAttribPlanningUnitBedSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// Takes a ready command instead of text; CommandText is not assigned here.
			objSelectCommand = cmd;
		}
		
		/// <summary>
		/// Sets only the table name, because the column list comes from the CAttribPlanningUnitBed
		/// objects that GetObject builds per row.
		/// </summary>
		protected override void Init() 
		{
			base.Init();
			TableName = "tabAttribPlanningUnitBed";
		}	
	}
}
