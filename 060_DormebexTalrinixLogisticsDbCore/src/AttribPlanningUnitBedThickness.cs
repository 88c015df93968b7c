/*
 * Maps rows of tabAttribPlanningUnitBedThickness, which hold one Thickness and a Revision against
 * an ObjectID, to a typed object. Its set class builds the select query or takes a ready command,
 * and its indexer wraps each row in a new object.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanningUnitBedThickness : CDbTable
	{
		public Guid AttriPlanningUnitBedThicknessID
		{
			get { return GetAttrib( "AttribPlanningUnitBedThicknessID" ).Guid; }
			set { GetAttrib( "AttribPlanningUnitBedThicknessID" ).Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib( "ObjectID" ).Guid; }
			set { GetAttrib( "ObjectID" ).Guid = value; }
		}
		public double Thickness
		{
			get { return GetAttrib( "Thickness" ).Double; }
			set { GetAttrib( "Thickness" ).Double = value; }
		}
		public int Revision
		{
			get { return GetAttrib( "Revision" ).Int; }
			set { GetAttrib( "Revision" ).Int = value; }
		}

		public CAttribPlanningUnitBedThickness(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Gives the row a newly generated ID and sets ObjectID and Thickness; Revision is not
		/// assigned here.
		/// </summary>
		public CAttribPlanningUnitBedThickness(CDatabase Database, Guid ObjectID, double thickness) :
            base( Database )
		{
			GetAttrib( "AttribPlanningUnitBedThicknessID" ).Guid = Guid.NewGuid();
            GetAttrib( "ObjectID" ).Guid = ObjectID;
			GetAttrib( "Thickness").Double = thickness;
		}

		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribPlanningUnitBedThickness";

			// As in tabAttribPlanningUnitBed, the generated ID carries the FKEY flag and ObjectID
			// carries PKEY.
			AddAttrib( new CDbAttrib(  "AttribPlanningUnitBedThicknessID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false) );
			AddAttrib( new CDbAttrib(  "ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false) );
			AddAttrib( new CDbAttrib(  "Thickness", SqlDbType.Float, CDbAttrib.ATTRIB, false) );
			AddAttrib( new CDbAttrib(  "Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false) );
		}
	}

	public class CAttribPlanningUnitBedThicknessSet : CDbSet
	{
		public CAttribPlanningUnitBedThickness this[int nIndex]
		{
			get { return (CAttribPlanningUnitBedThickness) GetObject( nIndex ); }
		}

		internal override CDbTable GetObject(int nIndex)
		{
			// Builds a new wrapper on every call, with bPopulate true, over the row at nIndex.
			CAttribPlanningUnitBedThickness obj = new CAttribPlanningUnitBedThickness( Database, DataSet.Tables[ TableName ].Rows[nIndex], true );
			return obj;
		}

		internal CAttribPlanningUnitBedThicknessSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribPlanningUnitBedThicknessSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " +  TableName;
		}

		internal CAttribPlanningUnitBedThicknessSet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 10 with TableName set gives "SELECT TOP 10 * FROM
			// tabAttribPlanningUnitBedThickness".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		internal CAttribPlanningUnitBedThicknessSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// A prepared command replaces the text query, so CommandText stays unassigned.
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribPlanningUnitBedThickness";
		}
	}
}
