/*
 * Maps revision bookkeeping onto two tables. tabAttribRevision records who created a numbered
 * revision of an object, when it was created, and from which application, department and division.
 * tabAttribRevisionNote stores text notes tied to an object and a revision. A RevisionNr of 0
 * marks the latest version, and both ToString and LatestRevision rely on that, while positive
 * numbers identify stored revisions. The labels shown for revisions come from ResourceManagerAdmin
 * text lookups. The two set classes, whose constructors are all internal, load rows by query text,
 * by a full or TOP n select, or by a prepared command, and they wrap one row per indexer call.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Stores information about all revisions (Latest version and other revisions)
    /// </summary>
    public class CAttribRevision : CDbTable
    {

        public Guid AttribRevisionID { get { return GetAttrib("AttribRevisionID").Guid; } set { GetAttrib("AttribRevisionID").Guid = value; } 
        }
        public Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } 
        }
        /// <summary>
        /// The moment the revision(version) was created
        /// </summary>
        public DateTime DateTime { get { return GetAttrib("DateTime").DateTime; } set { GetAttrib("DateTime").DateTime = value; } 
        }
        /// <summary>
        /// Id of the user, that created the revision
        /// </summary>
        public Guid UserID { get { return GetAttrib("UserID").Guid; } set { GetAttrib("UserID").Guid = value; } 
        }
        /// <summary>
        /// Id of the application that created the revision
        /// </summary>
        public Guid ApplicationID { get { return GetAttrib("ApplicationID").Guid; } set { GetAttrib("ApplicationID").Guid = value; } 
        }
        /// <summary>
        /// Number of the revision
        /// </summary>
        public int RevisionNr { get { return GetAttrib("RevisionNr").Int; } set { GetAttrib("RevisionNr").Int = value; } 
        }
        /// <summary>
        /// Number of a revision that the current one is based on.
        /// This property is mostly used when Master revision is being saved
        /// </summary>
        public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } 
        }
        /// <summary>
        /// Id of the department that created the revision
        /// </summary>
        public Guid Department { get { return GetAttrib("Department").Guid; } set { GetAttrib("Department").Guid = value; } 
        }
        public Guid DivisionID { get { return GetAttrib("DivisionID").Guid; } set { GetAttrib("DivisionID").Guid = value; } 
        }

        /// <summary>
        /// Calls the base's parameterless constructor, so no CDatabase is passed in from here.
        /// </summary>
        public CAttribRevision()
        {
        }
        
        /// <summary>
        /// Internal, so only this assembly can wrap an existing row. CAttribRevisionSet uses it on
        /// every indexer read.
        /// </summary>
        internal CAttribRevision(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Creates new revision for Revision with the specified RevisionId
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="RevisionID"></param>
        public CAttribRevision(CDatabase Database, Guid RevisionID)
            : base(Database)
        {
            // The argument is named RevisionID but is stored in ObjectID, while AttribRevisionID
            // gets a fresh Guid. RevisionNr, DateTime and the remaining columns are left for the
            // caller to set.
            this.GetAttrib("AttribRevisionID").Guid = Guid.NewGuid();
            this.GetAttrib("ObjectID").Guid = RevisionID;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRevision";

            AddAttrib(new CDbAttrib("AttribRevisionID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("DateTime", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UserID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ApplicationID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            // RevisionNr and Revision are separate Int columns. RevisionNr numbers this revision,
            // and Revision holds the revision it is based on.
            AddAttrib(new CDbAttrib("RevisionNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Department", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DivisionID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

        }

        /// <summary>
        /// Returns the localized latest-version label when RevisionNr is 0. For a positive number
        /// it returns a label with the number and the creation time. For a negative number it
        /// returns an empty string.
        /// </summary>
        public override string ToString()
        {
            string res = string.Empty;
            if (RevisionNr == 0)
            {
                res = ResourceManagerAdmin.GetText("AtribRevision.LatestVersion");
            }
            else if (RevisionNr > 0)
            {
                // For RevisionNr 3 this gives the looked-up label, a space, 3, two spaces, and
                // then the short date and short time of DateTime in parentheses. Both date parts
                // use the current culture's short patterns.
                res = ResourceManagerAdmin.GetText("AtribRevision.RevisionNr") + " "
                    + RevisionNr.ToString() + "  (" + DateTime.ToShortDateString() + " " + DateTime.ToShortTimeString() + ")";
            }
            return res;
        }

        /// <summary>
        /// True only when RevisionNr is 0, which is the same test ToString uses to choose the
        /// latest-version label.
        /// </summary>
        public bool LatestRevision ()
        {
            if (RevisionNr == 0)
                return (true);
            return false;
        }    
	} 

	public class CAttribRevisionNote : CDbTable

    {
        public Guid AttribRevisionNoteID    { get { return GetAttrib("AttribRevisionNoteID").Guid; }    set { GetAttrib("AttribRevisionNoteID").Guid = value; } 
        }
        /// <summary>
        /// The id of the object the note is associated with
        /// </summary>
        public Guid         ObjectID        	{ get { return GetAttrib("ObjectID").Guid; }			set { GetAttrib("ObjectID").Guid = value; } 
        }
        /// <summary>
        /// Together with ObjectID, this is one of the two columns that TableSelectColumns names for
        /// this table. RevisionNr below is a separate column.
        /// </summary>
        public int          Revision        	{ get { return GetAttrib("Revision").Int; }			set { GetAttrib("Revision").Int = value; } 
        }
        /// <summary>
        /// The actual note
        /// </summary>
        public string       Note        		{ get { return GetAttrib("Note").String; }			set { GetAttrib("Note").String = value; } 
        }
        /// <summary>
        /// The moment the note was created
        /// </summary>
        public DateTime     Date        		{ get { return GetAttrib("Date").DateTime; }			set { GetAttrib("Date").DateTime = value; } 
        }
        /// <summary>
        /// The id of the user who add the note
        /// </summary>
        public Guid         UserID        	{ get { return GetAttrib("UserID").Guid; }				set { GetAttrib("UserID").Guid = value; } 
        }
        /// <summary>
        /// Revision Number
        /// </summary>
        public int          RevisionNr      	{ get { return GetAttrib("RevisionNr").Int; }			set { GetAttrib("RevisionNr").Int = value; } 
        }

		internal CAttribRevisionNote(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Creates new revision note for the specified object
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="objectID"></param>
		public CAttribRevisionNote(CDatabase Database, Guid objectID) : base(Database)
		{
			// Gives the note a fresh ID and its owning object. Revision, Note, Date, UserID and
			// RevisionNr stay unset until the caller assigns them.
			this.GetAttrib("AttribRevisionNoteID").Guid = Guid.NewGuid();
			this.GetAttrib("ObjectID").Guid = objectID;
		}

		protected override void Init()
		{
			base.Init ();
			TableName = "tabAttribRevisionNote";

			AddAttrib(new CDbAttrib("AttribRevisionNoteID"	, SqlDbType.UniqueIdentifier	, CDbAttrib.PKEY		, false));
            AddAttrib(new CDbAttrib("ObjectID"		    , SqlDbType.UniqueIdentifier	, CDbAttrib.FKEY		, false));
            AddAttrib(new CDbAttrib("Revision"              , SqlDbType.Int                 , CDbAttrib.ATTRIB    , false));
			// Note maps to NVarChar, so the text is stored as Unicode.
			AddAttrib(new CDbAttrib("Note"			        , SqlDbType.NVarChar			, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("Date"			        , SqlDbType.DateTime			, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("UserID"		        , SqlDbType.UniqueIdentifier	, CDbAttrib.ATTRIB	, false));
			AddAttrib(new CDbAttrib("RevisionNr"            , SqlDbType.Int                 , CDbAttrib.ATTRIB    , false));
		}

		public override object[] TableSelectObjects()
		{
			// Returns the current ObjectID and Revision values in the same order that
			// TableSelectColumns lists their names. The two arrays are matched by position, so a
			// change to one must be mirrored in the other.
			return new object[] {GetAttrib("ObjectID").Value, GetAttrib("Revision").Value};
		}
	
		public override string[] TableSelectColumns()
		{
			return new string[] {"ObjectID", "Revision"};
		}
    }
    public class CAttribRevisionNoteSet : CDbSet
    {
        public CAttribRevisionNote this[int nIndex]
        {
            get { return (CAttribRevisionNote)GetObject(nIndex); }
        }

        /// <summary>
        /// Creates a new CAttribRevisionNote around row nIndex on each call, using the internal row
        /// constructor. The data set must already hold a table named tabAttribRevisionNote.
        /// </summary>
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribRevisionNote objectTrn = new CAttribRevisionNote(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objectTrn;
        }

        internal CAttribRevisionNoteSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        /// <summary>
        /// Selects every note. Like every constructor in this set, it is internal, so note sets are
        /// built only inside this assembly.
        /// </summary>
        internal CAttribRevisionNoteSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribRevisionNoteSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
        }

        internal CAttribRevisionNoteSet(CDatabase Database, System.Data.IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRevisionNote";
        }
    }

    public class CAttribRevisionSet : CDbSet
    {
        public CAttribRevision this[int nIndex]
        {
            get { return (CAttribRevision)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Each call wraps row nIndex of tabAttribRevision in a new CAttribRevision with
            // bPopulate true. An index outside the row range throws from the DataRowCollection.
            CAttribRevision objectTrn = new CAttribRevision(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return objectTrn;
        }

        internal CAttribRevisionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribRevisionSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribRevisionSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount is concatenated as text, so nCount 20 gives SELECT TOP 20 * FROM
            // tabAttribRevision.
            CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;
        }

        internal CAttribRevisionSet(CDatabase Database, System.Data.IDbCommand cmd)
            : base(Database)
        {
            // Stores the prepared command in place of CommandText, which stays unset.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRevision";
        }
    }
}
