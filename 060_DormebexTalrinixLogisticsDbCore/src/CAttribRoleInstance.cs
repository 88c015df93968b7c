/*
 * Wraps rows of tabAttribRoleInstance, which hold a required capacity, a progress value and a
 * revision for an owning object, and supplies a read-only set that loads rows through a stored
 * SELECT. Every property goes through GetAttrib, using the column names registered in Init.
 * Creating an object with an ObjectID generates a new key and zeroes capacity and progress, while
 * loading from a DataRow keeps the stored values. Each time the set's indexer is read, it wraps
 * the DataRow at that position in a fresh CAttribRoleInstance.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.DbCore
{	
    /// <summary>
    /// Class AttribRoleInstance
    /// </summary>
    public class CAttribRoleInstance : CDbTable
    {
        #region Attribute Properties

        public Guid AttribRoleInstanceID
        {
            get { return GetAttrib("AttribRoleInstanceID").Guid; }
            set { GetAttrib("AttribRoleInstanceID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public double RequiredCapacity
        {
            get { return GetAttrib("RequiredCapacity").Double; }
            set { GetAttrib("RequiredCapacity").Double = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        /*  the progress will be measured in percentage  ---   A%  */
        public double Progress
        {
            // The value is stored as a Float with no range check, so nothing here keeps it between
            // 0 and 100.
            get { return GetAttrib("Progress").Double; }
            set { GetAttrib("Progress").Double = value; }
        }

        #endregion

        #region Constructors

        public CAttribRoleInstance(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            // AttribRoleInstanceID is the PKEY column and is new for each call, while ObjectID is
            // a plain attribute, so nothing here stops several rows from sharing one owner.
            GetAttrib("AttribRoleInstanceID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            DefaultValues();
        }

        public CAttribRoleInstance(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

		/// <summary>
		/// Sets RequiredCapacity and Progress to 0.0 and leaves the keys and Revision alone, so
		/// calling it on a loaded object overwrites those two stored values.
		/// </summary>
		public void DefaultValues()
		{
			RequiredCapacity = 0.0;
			Progress = 0.0;
		}

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRoleInstance";

            AddAttrib(new CDbAttrib("AttribRoleInstanceID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RequiredCapacity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
	        AddAttrib(new CDbAttrib("Progress", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        #endregion
    }

    /// <summary>
    /// Collection of CAttribRoleInstance objects.  This class is read-only.
    /// </summary>
    public class CAttribRoleInstanceSet : CDbSet
    {
        public new CAttribRoleInstance this[int nIndex]
        {
            get { return (CAttribRoleInstance)GetObject(nIndex); }
        }

        /// <summary>
        /// Return a typed object based on the _Set.
        /// </summary>
        /// <param name="nIndex">Object reference to retrieve</param>
        /// <returns>CAttribRoleInstance</returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // A fresh wrapper is made on each access, so changes to one returned object are not
            // seen in another object obtained for the same index.
            CAttribRoleInstance p = new CAttribRoleInstance(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return p;
        }

        #region Constructor

        internal CAttribRoleInstanceSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribRoleInstanceSet(CDatabase Database)
            : base(Database)
        {
            // There is no WHERE clause, so the set covers the whole table.
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Get the first n rows of a Select
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="nCount">Number of rows to return</param>
        internal CAttribRoleInstanceSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 20 the text becomes "SELECT TOP 20 * FROM " followed by the table name.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRoleInstance";
        }
        #endregion
    }
}
