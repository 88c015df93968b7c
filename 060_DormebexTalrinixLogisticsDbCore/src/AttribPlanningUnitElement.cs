/*
 * Maps rows of tabAttribPlanningUnitElement, which hold a planning date, estimated and real start
 * and end dates, two flags and a Revision for one ObjectID. Properties read and write named
 * columns through GetAttrib, and Init registers those names with their SQL types and key flags.
 * The set class keeps the select text or command, and its indexer wraps the row at a position in a
 * new object.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanningUnitElement : CDbTable
	{
		public Guid AttribPlanningUnitElementID
		{
			get { return GetAttrib( "AttribPlanningUnitElementID" ).Guid; }
			set { GetAttrib( "AttribPlanningUnitElementID" ).Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib( "ObjectID" ).Guid; }
			set { GetAttrib( "ObjectID" ).Guid = value; }
		}
		/// <summary>
		/// PlanningDate is the only date the constructor fills; the estimated and real start and
		/// end dates are set later through their properties.
		/// </summary>
		public DateTime PlanningDate
		{
			get { return GetAttrib( "PlanningDate" ).DateTime; }
			set { GetAttrib( "PlanningDate" ).DateTime = value; }
		}
        public int Revision
		{
			get { return GetAttrib( "Revision" ).Int; }
            set { GetAttrib("Revision").Int = value; }
		}
        public DateTime EstimatedEndDate
		{
			get { return GetAttrib( "EstimatedEndDate" ).DateTime; }
			set { GetAttrib( "EstimatedEndDate" ).DateTime = value; }
		}
		public DateTime RealEndDate
		{
			get { return GetAttrib( "RealEndDate" ).DateTime; }
			set { GetAttrib( "RealEndDate" ).DateTime = value; }
		}
        public DateTime EstimatedStartDate
		{
			get { return GetAttrib( "EstimatedStartDate" ).DateTime; }
			set { GetAttrib( "EstimatedStartDate" ).DateTime = value; }
		}
		public DateTime RealStartDate
		{
			get { return GetAttrib( "RealStartDate" ).DateTime; }
			set { GetAttrib( "RealStartDate" ).DateTime = value; }
		}
        public bool SteelProduced
		{
			get { return GetAttrib( "SteelProduced" ).Bit; }
			set { GetAttrib( "SteelProduced" ).Bit = value; }
		}
        public bool IsValid
		{
			get { return GetAttrib( "IsValid" ).Bit; }
			set { GetAttrib( "IsValid" ).Bit = value; }
		}

		/// <summary>
		/// Row-backed constructor, which CAttribPlanningUnitElementSet.GetObject calls with
		/// bPopulate true.
		/// </summary>
		public CAttribPlanningUnitElement(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// planningDate is stored as PlanningDate; every other date keeps the
		/// base class default until set.
		/// </summary>
		public CAttribPlanningUnitElement(CDatabase Database, Guid ObjectID, DateTime planningDate) :
            base( Database )
		{
			// The ID is a fresh Guid for each instance, so building twice with the same ObjectID
			// creates two separate rows.
			GetAttrib( "AttribPlanningUnitElementID" ).Guid = Guid.NewGuid();
			GetAttrib( "ObjectID").Guid = ObjectID;
			GetAttrib( "PlanningDate").DateTime = planningDate;
            // New rows start as valid; this and the planning date are the only values given besides the keys.
            GetAttrib( "IsValid").Bit = true;
		}

		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribPlanningUnitElement";

			// The generated ID carries FKEY and ObjectID PKEY, the same arrangement as the
			// planning unit bed tables.
			AddAttrib( new CDbAttrib(  "AttribPlanningUnitElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false) );
			AddAttrib( new CDbAttrib(  "ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false) );
			AddAttrib( new CDbAttrib(  "PlanningDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false) );
            AddAttrib( new CDbAttrib( "Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false ) );
            AddAttrib(new CDbAttrib("EstimatedEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib( new CDbAttrib( "RealEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false ) );
			AddAttrib( new CDbAttrib(  "EstimatedStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "RealStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false) );
            AddAttrib(new CDbAttrib("SteelProduced", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
		}
	}

	/// <summary>
	/// Each indexer read wraps the row at that position in a new object, so the same index read
	/// twice returns two separate objects.
	/// </summary>
	public class CAttribPlanningUnitElementSet : CDbSet
	{
		public CAttribPlanningUnitElement this[int nIndex]
		{
			get { return (CAttribPlanningUnitElement) GetObject( nIndex ); }
		}

		internal override CDbTable GetObject(int nIndex)
		{
			CAttribPlanningUnitElement obj = new CAttribPlanningUnitElement( Database, DataSet.Tables[ TableName ].Rows[nIndex], true );
			return obj;
		}

		internal CAttribPlanningUnitElementSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribPlanningUnitElementSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " +  TableName;
		}

		internal CAttribPlanningUnitElementSet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 3 gives "SELECT TOP 3 * FROM tabAttribPlanningUnitElement" once
			// TableName is set.
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		internal CAttribPlanningUnitElementSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// A prepared command replaces the text query, and nothing is assigned to CommandText.
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribPlanningUnitElement";
		}
	}
}
