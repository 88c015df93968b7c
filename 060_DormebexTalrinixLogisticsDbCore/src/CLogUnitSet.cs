using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// CViewUnit class. A unit is used to determin the dimension of the dataset in a given unit system.
    /// </summary>
    public class CViewUnit : CDbTable
    {
        /// <summary>
        /// Unit ID; it is the key used by CUnitManager.
        /// </summary>
        public Guid ObjectID
        {
            get
            {
                return GetAttrib("ObjectID").Guid;
            }
            set
            {
                GetAttrib("ObjectID").Guid = value;
            }
        }

        /// <summary>
        /// Name of the context of the unitsystem.
        /// </summary>
        public string ObjectName
        {
            get
            {
                return GetAttrib("ObjectName").String;
            }
            set
            {
                GetAttrib("ObjectName").String = value;
            }
        }

        /// <summary>
        /// Symbolic name of the unit eq. "m");
        /// </summary>
        public string Name
        {
            get
            {
                return GetAttrib("Name").String;
            }
            set
            {
                GetAttrib("Name").String = value;
            }
        }

        /// <summary>
        /// Descriptive name of the unit eq. "meter";
        /// </summary>
        public string Description
        {
            get
            {
                return GetAttrib("Description").String;
            }
            set
            {
                GetAttrib("Description").String = value;
            }
        }

        /// <summary>
        /// Human readable symbol - mathematical definition (if possible)
        /// </summary>
        public string Symbol
        {
            get
            {
                return GetAttrib("Symbol").String;
            }
            set
            {
                GetAttrib("Symbol").String = value;
            }
        }

        /// <summary>
        /// Factor to UnitSystem in Term: "UFactor" * p^"UPower"
        /// </summary>
        public double UFactor
        {
            get
            {
                return GetAttrib("UFactor").Double;
            }
            set
            {
                GetAttrib("UFactor").Double = value;
            }
        }

        /// <summary>
        /// Power to UnitSystem in Term: "UFactor" * p^"UPower"
        /// </summary>
        public double UPower
        {
            get
            {
                return GetAttrib("UPower").Double;
            }
            set
            {
                GetAttrib("UPower").Double = value;
            }
        }

        /// <summary>
        /// Internal, so rows are wrapped only by CViewUnitSet.
        /// </summary>
        internal CViewUnit(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Builds a unit in memory only, because Update throws. UFactor and UPower both start at 1,
        /// so a unit made here converts 1:1 to its unit system (1 * p^1 = p).
        /// </summary>
        public CViewUnit(CDatabase Database, Guid objectID, string objectName, string name, string description, string symbol)
            : base(Database)
        {
            GetAttrib("ObjectID").Guid = objectID;
            GetAttrib("ObjectName").String = objectName;
            GetAttrib("Name").String = name;
            GetAttrib("Description").String = description;
            GetAttrib("Symbol").String = symbol;
            GetAttrib("UFactor").Double = 1;
            GetAttrib("UPower").Double = 1;
        }

        /// <summary>
        /// ERROR: This is Read only
        /// </summary>
        public override void Update()
        {
            // viewUnit is read-only.
            throw new System.NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// ERROR: This is Read only
        /// </summary>
        public override void Delete()
        {
            // viewUnit rows cannot be deleted through this object.
            throw new System.NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Column names must match viewUnit, because the attributes are filled from the row by
        /// name.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "viewUnit";
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ObjectName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Symbol", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            // UFactor and UPower together give UFactor * p^UPower. For example, UFactor 1000 with
            // UPower 1 turns p = 2 into 2000.
            AddAttrib(new CDbAttrib("UFactor", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UPower", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        }

    }

    /// <summary>
    /// Set of rows from viewUnit. The indexer creates a new CViewUnit on each call.
    /// </summary>
    public class CViewUnitSet : CDbSet
    {
        public CViewUnit this[int nIndex]
        {
            get
            {
                return (CViewUnit)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CViewUnit obj = new CViewUnit(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        /// <param name="csSqlCommand">SqlCommand</param>
        internal CViewUnitSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewUnitSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Initializing constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewUnitSet(CDatabase Database, IDbCommand cmd) : base(Database)
        {
            // A ready-made command replaces CommandText, so the caller's parameters and SQL decide
            // which rows are read.
            objSelectCommand = cmd;
        }

        /// <summary>
        /// Does not call the Database constructor, so no database is attached. This instance cannot
        /// load rows until the base class has a database.
        /// </summary>
        public CViewUnitSet() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Database">Current database</param>
        internal CViewUnitSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 0 no rows come back. Without ORDER BY, which rows are returned is not
            // fixed.
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
        }

        /// <summary>
        /// Initialize with correct tablename
        /// </summary>
        protected override void Init()
        {
            // TableName must stay "viewUnit" to match CViewUnit, because GetObject looks the table
            // up by this name.
            base.Init();
            TableName = "viewUnit";
        }
    }
}
