/*
 * Maps rows of tabAttribProductionFacility, which link an ObjectID to a facility type Guid and an
 * address Guid, to a typed object. Properties read and write named columns through GetAttrib, and
 * Init registers those names. The set class keeps the select text or command, and its indexer
 * wraps the row at a position in a new object.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribProductionFacility : CDbTable
	{
		public Guid AttribProductionFacilityID
		{
			get { return GetAttrib( "AttribProductionFacilityID" ).Guid; }
			set { GetAttrib( "AttribProductionFacilityID" ).Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib( "ObjectID" ).Guid; }
			set { GetAttrib( "ObjectID" ).Guid = value; }
		}
		public Guid ProductionFacilityTyp
		{
			get { return GetAttrib( "ProductionFacilityTyp" ).Guid; }
			set { GetAttrib( "ProductionFacilityTyp" ).Guid = value; }
		}
		public Guid Address
		{
			get { return GetAttrib( "Address" ).Guid; }
			set { GetAttrib( "Address" ).Guid = value; }
		}
		public int Revision
		{
			get { return GetAttrib( "Revision" ).Int; }
			set { GetAttrib( "Revision" ).Int = value; }
		}

		/// <summary>
		/// Leaves all attributes unassigned.
		/// </summary>
		public CAttribProductionFacility() : base()
		{
		}

		public CAttribProductionFacility(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Fills a new generated ID, ObjectID and ProductionFacilityTyp. Address and Revision stay
		/// unassigned until they are set through their properties.
		/// </summary>
		public CAttribProductionFacility(CDatabase Database, Guid ObjectID, Guid ProductionFacilityTyp) :
            base( Database )
		{
			GetAttrib( "AttribProductionFacilityID" ).Guid = Guid.NewGuid();
			GetAttrib( "ObjectID").Guid = ObjectID;
			GetAttrib( "ProductionFacilityTyp").Guid = ProductionFacilityTyp;
		}

		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribProductionFacility";

			// The generated ID is flagged FKEY and ObjectID PKEY, as in the planning unit tables.
			AddAttrib( new CDbAttrib(  "AttribProductionFacilityID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false) );
			AddAttrib( new CDbAttrib(  "ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false) );
			AddAttrib( new CDbAttrib(  "ProductionFacilityTyp", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Address", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false) );
		}
	}

	public class CAttribProductionFacilitySet : CDbSet
	{
		public CAttribProductionFacility this[int nIndex]
		{
			get { return (CAttribProductionFacility) GetObject( nIndex ); }
		}

		internal override CDbTable GetObject(int nIndex)
		{
			// Builds a new wrapper with bPopulate true over the row at nIndex; an index past the
			// row count throws.
			CAttribProductionFacility obj = new CAttribProductionFacility( Database, DataSet.Tables[ TableName ].Rows[nIndex], true );
			return obj;
		}

		internal CAttribProductionFacilitySet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribProductionFacilitySet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " +  TableName;
		}

		internal CAttribProductionFacilitySet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 5 gives "SELECT TOP 5 * FROM tabAttribProductionFacility" once
			// TableName is set.
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		internal CAttribProductionFacilitySet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribProductionFacility";
		}
	}
}
