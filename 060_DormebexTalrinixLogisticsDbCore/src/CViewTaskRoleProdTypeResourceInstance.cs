/*
 * Presents rows of the viewTaskRoleProductTypeResourceInstance view as objects that combine task,
 * role, product type and resource columns, together with a set that loads those rows and hands
 * them out by index. Init registers every column as a plain attribute with no primary key, in
 * three groups that match the property regions. Each property reads or writes its attribute under
 * the same name, through the accessor that fits its SQL type. Setters change only the in-memory
 * values, since Update and Delete throw. The set supplies the SELECT text, and GetObject wraps
 * each row of its filled table on demand.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Unlike the drawing and precast view classes, this one declares no PKEY attribute, so
	/// ObjectID is an ordinary attribute.
	/// </summary>
	public class CViewTaskRoleProductTypeResourceInstance : CDbTable
	{
        public CViewTaskRoleProductTypeResourceInstance(CDatabase Database, Guid ObjectID) : base(Database)
		{
		}

        /// <summary>
        /// This is the constructor the set's GetObject calls, always with bPopulate set to true.
        /// </summary>
        public CViewTaskRoleProductTypeResourceInstance(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
        }

        /// <summary>
        /// ERROR: This is Read only
        /// </summary>
        public override void Update()
        {
            // Properties below may still change values in memory, but nothing can be written back
            // to the view through this class.
            throw new System.NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// ERROR: This is Read only
        /// </summary>
        public override void Delete()
        {
            // Deleting is refused the same way as updating, with a NotSupportedException.
            throw new System.NotSupportedException("This is read only object!");
        }

        #region "Atrribut Properties==============================================================="

        #region Task related ==================================================================
        /// <summary>
        /// Required resource planning
        /// </summary>
        public double RequiredCapacity
        {
            // RequiredCapacity is a Float column read as a double. It is registered ahead of the
            // task group in Init.
            get
            {
                return GetAttrib("RequiredCapacity").Double;
            }
            set
            {
                GetAttrib("RequiredCapacity").Double = value;
            }
        }

        /// <summary>
        /// RoleInstanceID
        /// </summary>
        public Guid RoleInstanceID
        {
            get
            {
                return GetAttrib("RoleInstanceID").Guid;
            }
            set
            {
                GetAttrib("RoleInstanceID").Guid = value;
            }
        }

        /// <summary>
        /// ObjectID
        /// </summary>
        public Guid ObjectID
        {
            get
            {
                // ObjectID is registered as a plain ATTRIB, so nothing in this class treats it as
                // the key, and Equals is not overridden here.
                return GetAttrib("ObjectID").Guid;
            }
            set
            {
                GetAttrib("ObjectID").Guid = value;
            }
        }

        public Guid TaskType
        {
            get
            {
                // TaskType is held as a GUID, matching its UniqueIdentifier attribute, rather than
                // as an enum or a number.
                return GetAttrib("TaskType").Guid;
            }
            set
            {
                GetAttrib("TaskType").Guid = value;
            }
        }

        /// <summary>
        /// EmployeeID
        /// </summary>
        public Guid EmployeeID
        {
            get
            {
                return GetAttrib("EmployeeID").Guid;
            }
            set
            {
                GetAttrib("EmployeeID").Guid = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                // StartDate and EndDate are separate DateTime columns, and nothing in this class
                // relates one to the other.
                return GetAttrib("StartDate").DateTime;
            }
            set
            {
                GetAttrib("StartDate").DateTime = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return GetAttrib("EndDate").DateTime;
            }
            set
            {
                GetAttrib("EndDate").DateTime = value;
            }
        }

        /// <summary>
        /// Priority
        /// </summary>
        public short Priority
        {
            get
            {
                // Priority is a SmallInt column, so it comes back as a short through the Short
                // accessor.
                return GetAttrib("Priority").Short;
            }
            set
            {
                GetAttrib("Priority").Short = value;
            }
        }

        public int Division
        {
            get
            {
                // Division is an Int column read with the Int accessor.
                return GetAttrib("Division").Int;
            }
            set
            {
                GetAttrib("Division").Int = value;
            }
        }
 
        /// <summary>
        /// RoleID
        /// </summary>
        public Guid RoleID
        {
            get
            {
                return GetAttrib("RoleID").Guid;
            }
            set
            {
                GetAttrib("RoleID").Guid = value;
            }
        }

        /// <summary>
        /// PLUType
        /// </summary>
        public Guid PLUType
        {
            get
            {
                // PLUType is a UniqueIdentifier column like RoleID and TaskType, so it is read as
                // a GUID.
                return GetAttrib("PLUType").Guid;
            }
            set
            {
                GetAttrib("PLUType").Guid = value;
            }
        }

        /// <summary>
        /// Progress
        /// </summary>
        public double Progress
        {
            get
            {
                // Progress is a Float column. The product type and resource groups each have their
                // own progress value (PTProgress, ResProgress) stored alongside it.
                return GetAttrib("Progress").Double;
            }
            set
            {
                GetAttrib("Progress").Double = value;
            }
        }

        /// <summary>
        /// Relative
        /// </summary>
        public bool Relative
        {
            get
            {
                // The Bit column comes back as a bool through the Bit accessor. Relative is the
                // only Bit attribute in this view.
                return GetAttrib("Relative").Bit;
            }
            set
            {
                GetAttrib("Relative").Bit = value;
            }
        }

        #endregion

        #region ProductType related =======================================================

        /// <summary>
        /// ProductTypeInstanceID
        /// </summary>
        public Guid ProductTypeInstanceID
        {
            get
            {
                // The product type columns sit in the same row as the task columns, so one object
                // carries both sets of values.
                return GetAttrib("ProductTypeInstanceID").Guid;
            }
            set
            {
                GetAttrib("ProductTypeInstanceID").Guid = value;
            }
        } 

        /// <summary>
        /// ProductTypeID
        /// </summary>
        public Guid ProductTypeID
        {
            get
            {
                return GetAttrib("ProductTypeID").Guid;
            }
            set
            {
                GetAttrib("ProductTypeID").Guid = value;
            }
        }

        /// <summary>
        /// PTEfficiency
        /// </summary>
        public double PTEfficiency
        {
            get
            {
                // PTEfficiency, PTPLUQuantity and PTProgress match ResEfficiency, ResPLUQuantity
                // and ResProgress in name pattern and in type: all are Float columns read as
                // double.
                return GetAttrib("PTEfficiency").Double;
            }
            set
            {
                GetAttrib("PTEfficiency").Double = value;
            }
        }

        /// <summary>
        /// PTPLUQuantity
        /// </summary>
        public double PTPLUQuantity
        {
            get
            {
                return GetAttrib("PTPLUQuantity").Double;
            }
            set
            {
                GetAttrib("PTPLUQuantity").Double = value;
            }
        }

        /// <summary>
        /// PTProgress
        /// </summary>
        public double PTProgress
        {
            get
            {
                return GetAttrib("PTProgress").Double;
            }
            set
            {
                GetAttrib("PTProgress").Double = value;
            }
        }
                
        #endregion

        #region Resource related ==========================================================

        /// <summary>
        /// ResourceInstanceID
        /// </summary>
        public Guid ResourceInstanceID
        {
            get
            {
                // The resource group has the same shape as the product type group: an instance ID,
                // a type ID and three Float values.
                return GetAttrib("ResourceInstanceID").Guid;
            }
            set
            {
                GetAttrib("ResourceInstanceID").Guid = value;
            }
        } 

        /// <summary>
        /// ResourceID
        /// </summary>
        public Guid ResourceID
        {
            get
            {
                return GetAttrib("ResourceID").Guid;
            }
            set
            {
                GetAttrib("ResourceID").Guid = value;
            }
        }

        /// <summary>
        /// ResEfficiency
        /// </summary>
        public double ResEfficiency
        {
            get
            {
                return GetAttrib("ResEfficiency").Double;
            }
            set
            {
                GetAttrib("ResEfficiency").Double = value;
            }
        }

        /// <summary>
        /// ResPLUQuantity
        /// </summary>
        public double ResPLUQuantity
        {
            get
            {
                return GetAttrib("ResPLUQuantity").Double;
            }
            set
            {
                GetAttrib("ResPLUQuantity").Double = value;
            }
        }

        /// <summary>
        /// ResProgress
        /// </summary>
        public double ResProgress
        {
            get
            {
                return GetAttrib("ResProgress").Double;
            }
            set
            {
                GetAttrib("ResProgress").Double = value;
            }
        }

        #endregion

        #endregion

        #region "Methods for Atrribut Manipulations===============================================================" 

        /// <summary>
        /// Every name registered here must match the string a property passes to GetAttrib, because
        /// lookups go by name. The order here differs from the property order; for example,
        /// PTProgress is registered before PTEfficiency.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // Same literal as in the set class's Init. The two are separate strings, so renaming
            // the view means editing both.
            TableName = "viewTaskRoleProductTypeResourceInstance";

            AddAttrib( new CDbAttrib("RequiredCapacity", SqlDbType.Float, CDbAttrib.ATTRIB, false) );

            //Task related
            AddAttrib(new CDbAttrib("RoleInstanceID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));  //@TaskID
            AddAttrib(new CDbAttrib("TaskType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EmployeeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Priority", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Division", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RoleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PLUType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Progress", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            // Relative is the only Bit column and ends the task group.
            AddAttrib(new CDbAttrib("Relative", SqlDbType.Bit, CDbAttrib.ATTRIB, false));


            //ProductType related
            AddAttrib(new CDbAttrib("ProductTypeInstanceID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("ProductTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("PTProgress", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PTEfficiency", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PTPLUQuantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));

            //Resource
            AddAttrib(new CDbAttrib("ResourceInstanceID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));  

            AddAttrib(new CDbAttrib("ResourceID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

            AddAttrib(new CDbAttrib("ResProgress", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ResEfficiency", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ResPLUQuantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));

        }

        #endregion
    }


	#region "CViewTaskRoleProductTypeResourceInstanceSet"

	/// <summary>
	/// Loads rows of the same view and hands each one out as a
	/// CViewTaskRoleProductTypeResourceInstance.
	/// </summary>
	public class CViewTaskRoleProductTypeResourceInstanceSet : CDbSet
	{
        /// <summary>
        /// Each read calls GetObject, which builds a new wrapper for that row.
        /// </summary>
        public CViewTaskRoleProductTypeResourceInstance this[int nIndex]
        {
            get
            {
                return (CViewTaskRoleProductTypeResourceInstance)GetObject(nIndex);
            }
        }

        /// <summary>
        /// Get Object
        /// </summary>
        /// <param name="nIndex">IndexNumber</param>
        /// <returns>CTable</returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // Needs DataSet to already hold a table named TableName. An nIndex outside its rows
            // throws from the Rows collection.
            CViewTaskRoleProductTypeResourceInstance obj = new CViewTaskRoleProductTypeResourceInstance(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        /// <param name="csSqlCommand">SqlCommand</param>
        public CViewTaskRoleProductTypeResourceInstanceSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // The raw SELECT text is used unchanged, with no filter or ordering added.
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        public CViewTaskRoleProductTypeResourceInstanceSet(CDatabase Database)
            : base(Database)
        {
            // Unfiltered and unordered: every row of the view.
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        public CViewTaskRoleProductTypeResourceInstanceSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // TOP without ORDER BY, so which nCount rows arrive is not fixed. An nCount of 0 gives
            // TOP 0 and no rows.
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
        }

        /// <summary>
        /// Fill data - same as Populate()
        /// </summary>
        public void FillData()
        {
            // Loading goes entirely through Populate, under a public name.
            Populate();
        }

        /// <summary>
        /// Initialize with correct tablename
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // TableName feeds both the SELECT text of the constructors and the DataSet table
            // lookup in GetObject.
            TableName = "viewTaskRoleProductTypeResourceInstance";
        }
	}

	#endregion
}
