/*
 * Maps rows of tabAttribPlanningLevel to CAttribPlanningLevel objects, one row per planning level
 * of an object, carrying dates, employee, priority, progress and similar scheduling values. Every
 * property reads or writes its column by name through GetAttrib, so each property string and its
 * AddAttrib registration must be identical. The AddAttrib calls run in a different order from the
 * properties; only the names link them. Loading many rows is done by CAttribPlanningLevelSet in
 * its own file, while this class defines the single entity, its columns and the defaults of a new
 * row.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPlanningLevel : CDbTable
	{
		public System.Guid AttribPlanningLevelID
		{
			get { return GetAttrib("AttribPlanningLevelID").Guid; }
			set { GetAttrib("AttribPlanningLevelID").Guid = value; }
		}

		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public System.Guid EmployeeID
		{
			get { return GetAttrib("EmployeeID").Guid;  }
			set { GetAttrib("EmployeeID").Guid = value; }
		}

		public System.DateTime StartDate
		{
			get { return GetAttrib("StartDate").DateTime; }
			set { GetAttrib("StartDate").DateTime = value; }
		}

		public System.DateTime EndDate
		{
			get { return GetAttrib("EndDate").DateTime; }
			set { GetAttrib("EndDate").DateTime = value; }
		}

		/// <summary>
		/// Stored in a SmallInt column and read through the Short accessor, so values must fit in
		/// Int16, from -32768 to 32767.
		/// </summary>
		public System.Int16 Priority
		{
			get { return GetAttrib("Priority").Short; }
			set { GetAttrib("Priority").Short = value; }
		}
		
		public int ID
		{
			get { return GetAttrib("ID").Int; }
			set { GetAttrib("ID").Int = value; }
		}

		public int OrderID
		{
			get { return GetAttrib("OrderID").Int; }
			set { GetAttrib("OrderID").Int = value; }
		}

		public System.Guid PlanningLevelType
		{
			get { return GetAttrib("PlanningLevelType").Guid; }
			set { GetAttrib("PlanningLevelType").Guid = value; }
		}

        public System.Guid Complexity
        {
            get { return GetAttrib("Complexity").Guid; }
            set { GetAttrib("Complexity").Guid = value; }
        }

		public int Division
		{
			get { return GetAttrib("Division").Int; }
			set { GetAttrib("Division").Int = value; }
		}

		/// <summary>
		/// The Float column is read and written as a double through the Double accessor.
		/// </summary>
		public double Progress
		{
			get { return GetAttrib("Progress").Double; }
			set { GetAttrib("Progress").Double = value; }
		}

		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		public System.Guid ProgressState
		{
			get { return GetAttrib("ProgressState").Guid; }
			set { GetAttrib("ProgressState").Guid = value; }
		}

		public int Delay
		{
			get { return GetAttrib("Delay").Int; }
			set { GetAttrib("Delay").Int = value; }
		}

		public int Length
		{
			get { return GetAttrib("Length").Int; }
			set { GetAttrib("Length").Int = value; }
		}

		//----------------------------------------------------------
		public CAttribPlanningLevel(CDatabase Database, System.Data.DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}
		//----------------------------------------------------------
		public CAttribPlanningLevel(CDatabase Database, System.Guid objectID)
			: base(Database)
		{
			// Each new entity gets a fresh primary key. ObjectID, the FKEY column, ties the row to
			// the caller's object.
			this.AttribPlanningLevelID = System.Guid.NewGuid();
			this.ObjectID = objectID;
			this.EmployeeID = System.Guid.Empty;
			// Both dates start as today at midnight, so a new level starts and ends on the same
			// instant until the caller changes them.
			this.StartDate = System.DateTime.Today;
			this.EndDate = System.DateTime.Today;
			this.Priority = 0;
			this.ID = 0;
			this.OrderID = 0;
			this.Division = 0;
			this.Progress = 0;
			// The type defaults to ResourcePlanning.PlanningLevel, while ProgressState starts as
			// Guid.Empty.
			this.PlanningLevelType = ResourcePlanning.PlanningLevel;
			this.ProgressState = System.Guid.Empty;
            // Length starts at 100. Complexity, Delay and Revision are not assigned anywhere in
            // this constructor.
            this.Length = 100;
        }
		//----------------------------------------------------------
		protected override void Init()
		{
			base.Init();

			// The table name set here is the one CAttribPlanningLevelSet also uses, so both
			// classes address the same rows.
			TableName = "tabAttribPlanningLevel";

			// AttribPlanningLevelID is registered as PKEY and ObjectID as FKEY, matching the roles
			// the constructor gives them.
			AddAttrib(new CDbAttrib("AttribPlanningLevelID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("StartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EmployeeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Priority", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ID", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OrderID", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlanningLevelType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Complexity", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Division", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Delay", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Length", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Progress", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ProgressState", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}
}
