/*
 * Wraps rows of tabAttribResourceInstance, which hold PRU and PLU quantities, efficiency, progress
 * and a revision for an owning object, and supplies a read-only set that loads such rows.
 * CAttribResourceInstance reads and writes every value through GetAttrib, using the column names
 * registered in Init. The ObjectID constructor gives a new row its own key and zeroes the four
 * doubles, while the DataRow constructor keeps the stored values. CAttribResourceInstanceSet only
 * sets CommandText, and each index access wraps the matching DataRow in a new
 * CAttribResourceInstance.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.DbCore
{	
    /// <summary>
    /// Class AttribResourceInstance
    /// </summary>
    public class CAttribResourceInstance : CDbTable
    {
        #region Attribute Properties

        public Guid AttribResourceInstanceID
        {
            get { return GetAttrib("AttribResourceInstanceID").Guid; }
            set { GetAttrib("AttribResourceInstanceID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public double PRUQuantity
        {
            get { return GetAttrib("PRUQuantity").Double; }
            set { GetAttrib("PRUQuantity").Double = value; }
        }

        public double PLUQuantity
        {
            get { return GetAttrib("PLUQuantity").Double; }
            set { GetAttrib("PLUQuantity").Double = value; }
        }

        public double Efficiency
        {
            get { return GetAttrib("Efficiency").Double; }
            set { GetAttrib("Efficiency").Double = value; }
        }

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

        #endregion

        #region Constructor

        /// <summary>
        /// AttribResourceInstanceID is the PKEY column and is new for each call, while ObjectID is
        /// a plain ATTRIB column, so nothing here stops several rows from pointing to the same
        /// owner.
        /// </summary>
        public CAttribResourceInstance(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribResourceInstanceID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            // Only the four doubles are assigned by this call, and Revision is not touched.
            DefaultValues();
        }

        public CAttribResourceInstance(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
		
		/// <summary>
		/// Because it is public, it can also run on a loaded object, where it overwrites the stored
		/// PRUQuantity, PLUQuantity, Efficiency and Progress with 0.0 but leaves the keys and
		/// Revision alone.
		/// </summary>
		public void DefaultValues()
		{
			PRUQuantity = 0.0;
			PLUQuantity = 0.0;
			Efficiency = 0.0;
			Progress = 0.0;
		}

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribResourceInstance";			

            AddAttrib(new CDbAttrib("AttribResourceInstanceID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PRUQuantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PLUQuantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Efficiency", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Progress", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        
        #endregion
    }

    /// <summary>
    /// Collection of CAttribResourceInstance objects.  This class is read-only.
    /// </summary>
    public class CAttribResourceInstanceSet : CDbSet
    {
        public new CAttribResourceInstance this[int nIndex]
        {
            get { return (CAttribResourceInstance)GetObject(nIndex); }
        }

        /// <summary>
        /// Return a typed object based on the _Set.
        /// </summary>
        /// <param name="nIndex">Object reference to retrieve</param>
        /// <returns>CAttribResourceInstance</returns>
        internal override CDbTable GetObject(int nIndex)
        {
            // A new wrapper is built on every call, so two reads of the same index return two
            // distinct objects over the same DataRow, and an index outside Rows throws from the
            // DataRowCollection indexer.
            CAttribResourceInstance p = new CAttribResourceInstance(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return p;
        }

        #region Constructor

        internal CAttribResourceInstanceSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // The SQL text is stored exactly as given and is not checked here.
            CommandText = csSqlCommand;
        }

        internal CAttribResourceInstanceSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        /// <summary>
        /// Get the first n rows of a Select
        /// </summary>
        /// <param name="Database">Database connection object</param>
        /// <param name="nCount">Number of rows to return</param>
        internal CAttribResourceInstanceSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount is formatted straight into the text, so nCount 5 gives "SELECT TOP 5 * FROM "
            // followed by the table name, and 0 gives TOP 0, which returns no rows.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        /// <summary>
        /// Initialize the default values for new objects
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribResourceInstance";
        }
        #endregion
    }
}
