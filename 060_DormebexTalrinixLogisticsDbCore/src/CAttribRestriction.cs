/*
 * Maps two tables that describe restrictions on an object. tabAttribRestriction rows carry a start
 * and an end date, while tabAttribRestrictionElement rows carry a day count and a pattern. Each
 * record class reads and writes its columns through GetAttrib using the names registered in its
 * Init. Each class has one constructor that loads from a DataRow and one that creates a new record
 * with a fresh ID. The two set classes hold a query given as text, a full select, a TOP n select
 * or a prepared command, and on each indexer call they wrap one row of their filled data set. Both
 * record types register ObjectID as PKEY and their own ID as FKEY.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribRestriction : CDbTable
    {
        /// <summary>
        /// Reads and writes the AttribRestrictionID column, even though the property is named
        /// AttriRestrictionID.
        /// </summary>
        public Guid AttriRestrictionID    { get { return GetAttrib("AttribRestrictionID").Guid; }    set { GetAttrib("AttribRestrictionID").Guid = value; } 
        }
        /// <summary>
        /// The id of the object the restriction is associated with
        /// </summary>
        public Guid ObjectID           { get { return GetAttrib("ObjectID").Guid; }           set { GetAttrib("ObjectID").Guid = value; } 
        }
        /// <summary>
        /// The start date and time of the restriction
        /// </summary>
        public DateTime StartDate         { get { return GetAttrib("StartDate").DateTime; }      set { GetAttrib("StartDate").DateTime = value; } 
        }
        /// <summary>
        /// The end date and time of the restriction
        /// </summary>
        public DateTime EndDate           { get { return GetAttrib("EndDate").DateTime; }        set { GetAttrib("EndDate").DateTime = value; } 
        }
        /// <summary>
        /// The revision number
        /// </summary>
        public int      Revision          { get { return GetAttrib("Revision").Int; }        set { GetAttrib("Revision").Int = value; } 
        }
    
		public CAttribRestriction(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Creates new restriction for the specified objects and dates
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="ObjectID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        public CAttribRestriction(CDatabase Database, Guid ObjectID, DateTime StartDate, DateTime EndDate)
            : base(Database)
        {
            // The dates are stored exactly as given, so an EndDate earlier than StartDate is kept
            // unchanged. Revision is not assigned here.
            this.GetAttrib("AttribRestrictionID").Guid = Guid.NewGuid();
            this.GetAttrib("ObjectID").Guid = ObjectID;
            this.GetAttrib("StartDate").DateTime = StartDate;
            this.GetAttrib("EndDate").DateTime = EndDate;
        }

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribRestriction";

			// StartDate and EndDate map to SQL DateTime, so stored values are limited to that
			// type's range and precision. DateTime.MinValue, for example, lies below the earliest
			// value that type can hold.
			AddAttrib(new CDbAttrib("AttribRestrictionID"	, SqlDbType.UniqueIdentifier	, CDbAttrib.FKEY		, false));
            AddAttrib(new CDbAttrib("ObjectID"				, SqlDbType.UniqueIdentifier	, CDbAttrib.PKEY		, false));
			AddAttrib(new CDbAttrib("StartDate"				, SqlDbType.DateTime			, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("EndDate"				, SqlDbType.DateTime			, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("Revision"				, SqlDbType.Int					, CDbAttrib.ATTRIB	, false));
		}
	}

    /// <summary>
    /// A dataBase record 
    /// </summary>
    public class CAttribRestrictionElement : CDbTable
    {
        /// <summary>
        /// Has the same AttriRestrictionID name as the property on CAttribRestriction, but is bound
        /// to the AttribRestrictionElementID column.
        /// </summary>
        public Guid AttriRestrictionID    { get { return GetAttrib("AttribRestrictionElementID").Guid; }    set { GetAttrib("AttribRestrictionElementID").Guid = value; } 
        }
        /// <summary>
        /// The id of the object the restriction is associated with
        /// </summary>
        public Guid ObjectID           { get { return GetAttrib("ObjectID").Guid; }           set { GetAttrib("ObjectID").Guid = value; } 
        }
        public int      Days         { get { return GetAttrib("Days").Int; }      set { GetAttrib("Days").Int = value; } 
        }
        /// <summary>
        /// Held as a short, but Init registers the column as TinyInt, which holds only 0 to 255.
        /// Values outside that range do not fit the column.
        /// </summary>
        public short      Pattern           { get { return GetAttrib("Pattern").Short; }        set { GetAttrib("Pattern").Short = value; } 
        }
        /// <summary>
        /// The revision number
        /// </summary>
        public int      Revision          { get { return GetAttrib("Revision").Int; }        set { GetAttrib("Revision").Int = value; } 
        }
    
		public CAttribRestrictionElement(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Creates new restriction element for the specified object
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="ObjectID"></param>
        /// <param name="Days"></param>
        /// <param name="Pattern"></param>
        public CAttribRestrictionElement(CDatabase Database, Guid ObjectID, int Days, short Pattern)
            : base(Database)
        {
            // Sets a fresh ID, the owning object, Days and Pattern. Revision is not assigned here.
            this.GetAttrib("AttribRestrictionElementID").Guid = Guid.NewGuid();
            this.GetAttrib("ObjectID").Guid = ObjectID;
            this.GetAttrib("Days").Int = Days;
            this.GetAttrib("Pattern").Short = Pattern;
        }

		protected override void Init()
		{
			base.Init ();
            TableName = "tabAttribRestrictionElement";

            AddAttrib(new CDbAttrib("AttribRestrictionElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Days", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Pattern", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}
    public class CAttribRestrictionElementSet : CDbSet
    {
        public CAttribRestrictionElement this[int nIndex]
        {
            get { return (CAttribRestrictionElement)GetObject(nIndex); }
        }

        /// <summary>
        /// Builds a new CAttribRestrictionElement over row nIndex on every call. The data set must
        /// already contain a table named tabAttribRestrictionElement, and an index at or past the
        /// row count throws from the DataRowCollection.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribRestrictionElement objectTrn = new CAttribRestrictionElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objectTrn;
        }

        internal CAttribRestrictionElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            // Uses the caller's SQL text unchanged. The indexer later looks the rows up under
            // TableName.
            CommandText = csSqlCommand;
        }

        public CAttribRestrictionElementSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribRestrictionElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // With nCount 10 the text becomes SELECT TOP 10 * FROM tabAttribRestrictionElement.
            // Because this constructor reads TableName, TableName must already hold the value Init
            // assigns.
            CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
        }



        internal CAttribRestrictionElementSet(CDatabase Database, System.Data.IDbCommand cmd)
            : base(Database)
        {
            // Keeps the supplied command as the select command and sets no CommandText.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRestrictionElement";
        }
    }

    public class CAttribRestrictionSet : CDbSet
    {
        public CAttribRestriction this[int nIndex]
        {
            get { return (CAttribRestriction)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Wraps row nIndex of the tabAttribRestriction table in a new CAttribRestriction, with
            // bPopulate true, on each call.
            CAttribRestriction objectTrn = new CAttribRestriction(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objectTrn;
        }

        internal CAttribRestrictionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribRestrictionSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribRestrictionSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount is joined into the text as digits, so nCount 5 gives SELECT TOP 5 * FROM
            // tabAttribRestriction.
            CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
        }



        internal CAttribRestrictionSet(CDatabase Database, System.Data.IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRestriction";
        }
    }
}
