#region Using Directives
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;
#endregion

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Class AttribRole
    /// </summary>
    public class CAttribRole : CDbTable
    {
        #region Attribute Properties

        public Guid AttribRoleID
        {
            get { return GetAttrib("AttribRoleID").Guid; }
            set { GetAttrib("AttribRoleID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid PLUType
        {
            get { return GetAttrib("PLUType").Guid; }
            set { GetAttrib("PLUType").Guid = value; }
        }

        public bool Relative
        {
            get { return GetAttrib("Relative").Bit; }
            set { GetAttrib("Relative").Bit = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The parameterless constructor never calls DefaultValues, so PLUType and Relative remain
        /// unset until assigned.
        /// </summary>
        public CAttribRole()
            : base()
        {
        }

        public CAttribRole(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribRoleID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
        }

        public CAttribRole(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
		
		/// <summary>
		/// Needs a connected Database, because it reads TortetraProtEnabled; call it only after a
		/// database-backed constructor.
		/// </summary>
		public void DefaultValues()
		{
            // chage to hours for tortetra protective space
            if (Database.TortetraProtEnabled)
                PLUType = UnitNames.hour;
            else
                PLUType = UnitNames.m2;

            // New roles are created as absolute, not relative, by default.
            Relative = false;
		}

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRole";

            AddAttrib(new CDbAttrib("AttribRoleID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PLUType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Relative", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        }
        #endregion
    }

    /// <summary>
    /// Collection of CAttribRole objects.  This class is read-only.
    /// </summary>
    public class CAttribRoleSet : CDbSet
    {
        public new CAttribRole this[int nIndex]
        {
            get { return (CAttribRole)GetObject(nIndex); }
        }

        /// <summary>
        /// Return a typed object based on the _Set.
        /// </summary>
        /// <param name="nIndex">Object reference to retrieve</param>
        /// <returns>CAttribRole</returns>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribRole p = new CAttribRole(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return p;
        }

        #region Constructor

        internal CAttribRoleSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribRoleSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Get the first n rows of a Select
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="nCount">Number of rows to return</param>
        internal CAttribRoleSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For example 5 gives "SELECT TOP 5 * FROM tabAttribRole".
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRole";
        }
        #endregion
    }
}
