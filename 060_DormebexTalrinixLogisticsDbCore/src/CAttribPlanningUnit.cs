/*
 * Maps rows of tabAttribPlanningUnit to CAttribPlanningUnit objects. Each row holds, for one
 * object, loading, delivery, start and end dates, a number, a position, a production facility, a
 * last element and a status. The key constructor assigns the IDs and then calls DefaultValues.
 * SetValues copies the scheduling fields from another unit and leaves the identity columns alone.
 * CAttribPlanningUnitSet selects rows of the same table and wraps each indexed row in a new
 * entity.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanningUnit : CDbTable
	{
		/// <summary>
		/// AttribPlanningUnitID is registered with FKEY and ObjectID with PKEY in Init; both are
		/// GUIDs set by the key constructor.
		/// </summary>
		public System.Guid AttribPlanningUnitID
		{
			get { return GetAttrib("AttribPlanningUnitID").Guid; }
			set { GetAttrib("AttribPlanningUnitID").Guid = value; }
		}
		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public System.DateTime LoadingDate
		{
			get { return GetAttrib("LoadingDate").DateTime; }
			set { GetAttrib("LoadingDate").DateTime = value; }
		}

		public int Nr
		{
			get { return GetAttrib("Nr").Int; }
			set { GetAttrib("Nr").Int = value; }
		}

        public System.DateTime DeliveryDate
        {
            get { return GetAttrib("DeliveryDate").DateTime; }
            set { GetAttrib("DeliveryDate").DateTime = value; }
        }

		public int Position
		{
			get { return GetAttrib("Position").Int; }
			set { GetAttrib("Position").Int = value; }
		}

		public System.Guid ProductionFacilityID
		{
			get { return GetAttrib("ProductionFacilityID").Guid; }
			set { GetAttrib("ProductionFacilityID").Guid = value; }
		}

		/// <summary>
		/// Both the property and the registered column use this lower-case spelling, and GetAttrib
		/// looks the column up by exactly this string.
		/// </summary>
		public System.Guid lastElement
		{
			get { return GetAttrib("lastElement").Guid; }
            set { GetAttrib("lastElement").Guid = value; }
		}

		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

        public DateTime StartDate
        {
            get { return GetAttrib("StartDate").DateTime; }
            set { GetAttrib("StartDate").DateTime = value; }
        }

        public DateTime EndDate
        {
            get { return GetAttrib("EndDate").DateTime; }
            set { GetAttrib("EndDate").DateTime = value; }
        }
	
		/// <summary>
		/// Status is a plain Int column with no defaults applied; only SetValues and callers assign
		/// it.
		/// </summary>
		public int Status
		{
			get { return GetAttrib("Status").Int; }
			set { GetAttrib("Status").Int = value; }
		}
        //---------------------------------------------------------
        public CAttribPlanningUnit()
        {
        }
		//----------------------------------------------------------
		public CAttribPlanningUnit(CDatabase Database, DataRow row, bool bPopulate) 
			: base(Database, row, bPopulate)
		{
		}
		//----------------------------------------------------------
		public CAttribPlanningUnit(CDatabase Database, System.Guid ObjectID)
			: base(Database)
		{
			// Creates a fresh key for the unit, while ObjectID comes from the caller.
			this.GetAttrib("AttribPlanningUnitID").Guid = System.Guid.NewGuid();
			this.GetAttrib("ObjectID").Guid = ObjectID;
			this.GetAttrib("lastElement").Guid = System.Guid.Empty;
		    // DefaultValues runs after the IDs are set and touches only the date and position
		    // fields. Nr, DeliveryDate, ProductionFacilityID, Status and Revision are therefore
		    // not assigned by this constructor.
		    this.DefaultValues();
		}
        //---------------------------------------------------------
        public void DefaultValues()
        {
            // new DateTime() equals DateTime.MinValue, midnight of 1 January of year 1. It serves
            // here as the empty value for LoadingDate, StartDate and EndDate, and Position is
            // reset to 0.
            this.LoadingDate = new DateTime();
            this.Position = 0;
            this.StartDate = new DateTime();
            this.EndDate = new DateTime();
        }
        //----------------------------------------------------------
        protected override void Init()
		{
			base.Init();

			TableName = "tabAttribPlanningUnit";
			
            AddAttrib(new CDbAttrib("AttribPlanningUnitID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("LoadingDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Nr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DeliveryDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Position", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProductionFacilityID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("lastElement", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Status", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
        //--------------------------------------------------------
        public void SetValues(CAttribPlanningUnit PlanningUnitAttrib)
        {
            // Copies seven scheduling fields. This unit's AttribPlanningUnitID, ObjectID,
            // ProductionFacilityID, lastElement and Revision stay unchanged, and a null argument
            // throws NullReferenceException on this first read.
            this.LoadingDate = PlanningUnitAttrib.LoadingDate;
            this.Nr = PlanningUnitAttrib.Nr;
            this.DeliveryDate = PlanningUnitAttrib.DeliveryDate;
            this.Position = PlanningUnitAttrib.Position;
            this.StartDate = PlanningUnitAttrib.StartDate;
            this.EndDate = PlanningUnitAttrib.EndDate;
            this.Status = PlanningUnitAttrib.Status;

        }
    }

	public class CAttribPlanningUnitSet : CDbSet
	{
		
		/// <summary>
		/// Each read returns a new entity. The row index must exist in the loaded table, or
		/// DataRowCollection throws IndexOutOfRangeException.
		/// </summary>
		new public CAttribPlanningUnit this[int nIndex]
		{
			get
			{
				return (CAttribPlanningUnit)GetObject(nIndex);
			}
		}
		//----------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribPlanningUnit attribPlanningUnit = new CAttribPlanningUnit(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return attribPlanningUnit;
		}
		//----------------------------------------------
		internal CAttribPlanningUnitSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}
		//----------------------------------------------
		public CAttribPlanningUnitSet(CDatabase Database) : base(Database)
		{
			// Selects every row of the table named in Init.
			CommandText = @"SELECT * FROM " + this.TableName;
		}
		//----------------------------------------------
		internal CAttribPlanningUnitSet(CDatabase Database, int nCount) : base(Database)
		{
			// nCount 50 gives "SELECT TOP 50 * FROM tabAttribPlanningUnit", because the table name
			// is joined in before string.Format fills {0}.
			CommandText = string.Format(@"SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		//----------------------------------------------
		internal CAttribPlanningUnitSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// The supplied command replaces the generated query, so CommandText is left unset.
			objSelectCommand = cmd;
		}
		//----------------------------------------------
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribPlanningUnit";
		}

	}
}
