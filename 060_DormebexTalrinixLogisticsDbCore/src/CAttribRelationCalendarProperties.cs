#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbCore;
#endregion

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Class CAttribRelationCalendarProperties
	/// </summary>
	public class CAttribRelationCalendarProperties : CDbTable
	{
		#region Attribute Properties

		public Guid RelationPropertyID
		{
			get { return GetAttrib("RelationPropertyID").Guid; }
			set { GetAttrib("RelationPropertyID").Guid = value; }
		}

		public Guid RelationID
		{
			get { return GetAttrib("RelationID").Guid; }
			set { GetAttrib("RelationID").Guid = value; }
		}

		public double Factor
		{
			get { return GetAttrib("Factor").Double; }
			set { GetAttrib("Factor").Double = value; }
		}

        public double Hours
        {
            get { return GetAttrib("Hours").Double; }
            set { GetAttrib("Hours").Double = value; }
        }

        public double Percentage
        {
            get { return GetAttrib("Percentage").Double; }
            set { GetAttrib("Percentage").Double = value; }
        }
		#endregion

		#region Constructor

		public CAttribRelationCalendarProperties(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Constructor.  Using this constructor will create a read/write object.
		/// </summary>
		/// <param name="Database">Database connection object</param>
		/// <param name="relationPropertyID">Unique identifier</param>
        public CAttribRelationCalendarProperties(CDatabase Database, Guid relationPropertyID)
			: base(Database)
		{
            RelationPropertyID = relationPropertyID;
		}	

		/// <summary>
		/// Constructor.  Using this constructor will create a read/write object.
		/// </summary>
		/// <param name="Database">Database connection object</param>
		/// <param name="relationPropertyID">Unique identifier</param>
		/// <param name="relationID">Relation identifier</param>
        public CAttribRelationCalendarProperties(CDatabase Database, Guid relationPropertyID, Guid relationID)
			: base(Database)
		{
            RelationPropertyID = relationPropertyID;
            RelationID = relationID;
		}

        /// <summary>
        /// Builds a complete new row in one step, giving it a fresh key so callers need not create
        /// one; the other write constructors leave the values unset.
        /// </summary>
        public CAttribRelationCalendarProperties(CDatabase Database, Guid relationID, double factor, double hours, double percentage)
            : base(Database)
        {
            RelationPropertyID = Guid.NewGuid();
            RelationID = relationID;
            Factor = factor;
            Hours = hours;
            Percentage = percentage;
        }
		
		/// <summary>
		/// Initialize the default values for new objects
		/// </summary>
		protected override void Init()
		{
			base.Init();
			// The set's Init uses the same table name; both must change together or the set will
			// read a different table from the one these rows are written to.
			TableName = "tabAttribRelationCalendarProperties";

            AddAttrib(new CDbAttrib("RelationPropertyID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("RelationID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			// Registration order here need not follow property order; attributes are looked up by
			// name through GetAttrib.
			AddAttrib(new CDbAttrib("Hours", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Factor", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Percentage", SqlDbType.Float, CDbAttrib.ATTRIB, false));
		}

		#endregion
	}

	/// <summary>
	/// Collection of CAttribRelationCalendarProperties objects.  This class is read-only.
	/// </summary>
    public class CAttribRelationCalendarPropertiesSet : CDbSet
	{
		public new CAttribRelationCalendarProperties this[int nIndex]
		{
            get { return (CAttribRelationCalendarProperties)GetObject(nIndex); }
		}

        /// <summary>
        /// The argument goes to Rows.Find, which searches the table's primary key, not the
        /// RelationID column, so it must be a key value despite its name.
        /// </summary>
        public new CAttribRelationCalendarProperties this[Guid RelationID]
		{
			get
			{
				// Rows.Find returns null when no row matches, and that null is then passed on to
				// the row constructor.
				DataRow row = DataSet.Tables[TableName].Rows.Find(RelationID);
                // Each access builds a new wrapper object, so two reads of the same key do not
                // return the same instance.
                return new CAttribRelationCalendarProperties(Database, row, true);
			}
		}

		/// <summary>
		/// Return a typed object based on the _Set.
		/// </summary>
		/// <param name="nIndex">Object reference to retrieve</param>
		/// <returns>CAttribRelationCalendarProperties</returns>
		internal override CDbTable GetObject(int nIndex)
		{
            // Index must be between zero and the row count minus one; DataRowCollection throws
            // otherwise.
            CAttribRelationCalendarProperties p = new CAttribRelationCalendarProperties(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return p;
		}

		#region Constructor


        internal CAttribRelationCalendarPropertiesSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}

        public CAttribRelationCalendarPropertiesSet(CDatabase Database, Guid relationID)
			: base(Database)
		{
            // The Guid's ToString output is placed inside quotes in the SQL text, so only rows for
            // that one relation are loaded.
            CommandText = String.Format("SELECT * FROM {0} WHERE RelationID='{1}' ", TableName, relationID.ToString());
		}		

		/// <summary>
		/// Sets the IDbCommand in the set directly.  Used after running a stored procedure.
		/// </summary>
		/// <param name="Database">Database connection object</param>
		/// <param name="cmd">Database command object</param>
        internal CAttribRelationCalendarPropertiesSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			// The command is stored as given and CommandText is not set, so the select runs
			// whatever the command already holds.
			objSelectCommand = cmd;
		}

		/// <summary>
		/// Initialize the default values for new objects
		/// </summary>
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribRelationCalendarProperties";
		}
		#endregion
	}

}
