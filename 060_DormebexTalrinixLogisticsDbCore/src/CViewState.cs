/*
 * Pairs three set classes with the row objects they produce, for viewState, viewCondition and
 * viewProjectUpd. Each set puts a query text into CommandText; FillData, where present, calls
 * Populate. The indexer then builds a new row object from the DataRow at that position on every
 * access. Init in each class fixes TableName, and the row classes register their columns there.
 * All row classes refuse Update, and all but CProjectUpd refuse Delete; CProjectUpd deletes
 * through a stored procedure. CViewState and CProjectUpd compare and hash by ObjectID and expose
 * AccessType only when their source row had that column.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Summary description for CViewStateSet.
	/// </summary>
	public class CViewStateSet : CDbSet
	{
		/// <summary>
		/// Each access builds a fresh CViewState from the row, so two reads of one index give
		/// different instances that are still Equal by ObjectID.
		/// </summary>
		public CViewState this[int nIndex]
        {
            get{ return (CViewState)GetObject(nIndex); }
		}

        internal override CDbTable GetObject(int nIndex)
		{
			// The index must lie within the filled rows; a position past the end makes the
			// DataRowCollection throw IndexOutOfRangeException.
			CViewState obj = new CViewState( Database, DataSet.Tables[TableName].Rows[nIndex], true );
			return obj;
		}	

		public CViewStateSet(CDatabase Database, string csSqlCommand)
			: base( Database )
		{
			CommandText = csSqlCommand;
		}
		public CViewStateSet(CDatabase Database)
			: base( Database )
		{
            // The default query keeps only rows with Valid=1, with no ORDER BY, so the row order
            // is not fixed.
            CommandText = "SELECT * FROM " + TableName + " WHERE Valid=1";
		}

		public CViewStateSet(CDatabase Database, int nCount)
			: base( Database )
		{
			// TOP is applied with no ORDER BY and no Valid filter; nCount 5 gives SELECT TOP 5 *
			// FROM followed by TableName.
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

        internal CViewStateSet(CDatabase Database, Guid mandantID)
            : base(Database)
        {
            // The GUID goes into the text in its default hyphenated form inside quotes; only rows
            // of that MandantID with Valid=1 come back.
            CommandText = string.Format("SELECT * FROM " + TableName
                + " WHERE MandantID='{0}' AND (Valid=1)", mandantID.ToString());
        }

		public void FillData()
		{
			Populate();
		}

        /// <summary>
        /// The Initializer just for this class 
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // The name comes from the static DefTablename, which CViewState.Init also uses, so
            // changing that field changes both.
            TableName = CViewState.DefTablename;
        }	
	}

	public class CViewState: CDbTable
	{
        public Guid ObjectID
		{
			get{ return GetAttrib("ObjectID").Guid; }
		}

        /// <summary>
        /// Stays -1 unless the constructor's row has an AccessType column; the AccessType property
        /// refuses to return it otherwise.
        /// </summary>
        private Int16 accessType = -1;


		#region Constructors+Destructors
		public CViewState( CDatabase Database, DataRow row, bool bPopulate )
			: base( Database, row, bPopulate )
		{
            // Support is decided by the columns of the row's table, not by the registered
            // attributes, so a query that omits AccessType leaves it unsupported.
            AccessTypeSupported = row.Table.Columns.Contains("AccessType");
            if (AccessTypeSupported)
            {
                accessType = CDbTools.GetSafeShort(row["AccessType"]);
            }
		}

		public CViewState( CDatabase Database, Guid ObjectID )
			: base( Database )
		{
            // Only the key is set; with no row there is no AccessType value, so it is marked
            // unsupported.
            GetAttrib("ObjectID").Guid = ObjectID;
            AccessTypeSupported = false;
		}
		#endregion

		#region override CDbTable methods
		public override void Update()
		{
            throw new NotSupportedException("This is read only object!");
		}
		public override void Delete()
		{
            throw new NotSupportedException("This is read only object!");
		}
		#endregion

		protected override void Init()
		{
            base.Init();
            TableName = DefTablename;
			// ObjectID is the key. Valid is the flag the set's default query filters on, and
			// MandantID is what the per-MandantID query filters on.
			AddAttrib(new CDbAttrib("ObjectID",			SqlDbType.UniqueIdentifier,	CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Name",				SqlDbType.VarChar,			CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Description",		SqlDbType.VarChar,			CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("State",			SqlDbType.SmallInt,			CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Color",			SqlDbType.Int,				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Lock",				SqlDbType.Int,				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("FileExportValid",	SqlDbType.Bit,				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ProductionValid",	SqlDbType.Bit,				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DeliveryValid",	SqlDbType.Bit,				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("AssemblyValid",	SqlDbType.Bit,				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ReportValid",		SqlDbType.Bit,				CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DesignValid",		SqlDbType.Bit,				CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Valid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

		}
		public static string DefTablename = "viewState";

		public override bool Equals(object obj)
		{
			// Any CViewState with the same ObjectID is equal, whatever its other values; null or
			// any other type gives false.
			if (obj != null && obj is CViewState)
			{
                return (obj as CViewState).ObjectID.Equals(this.ObjectID);
			}

			return false;
		}

		/// <summary>
		/// The hash comes from ObjectID, so two objects that are Equal hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return ObjectID.GetHashCode ();
		}

        public bool AccessTypeSupported
        {
            get;
            private set;
        }

        public Int16 AccessType
        {
            get
            {
                // Callers must test AccessTypeSupported first; when it is false this throws
                // InvalidOperationException instead of returning the -1 default.
                if (AccessTypeSupported)
                {
                    return accessType;
                }
                else
                {
                    throw new InvalidOperationException("Check AccessTypeSupported first!");
                }
            }
        }
    
	}


    public class CViewConditionSet : CDbSet
    {
        /// <summary>
        /// As with CViewStateSet, each access creates a new CViewCondition from the row at that
        /// index.
        /// </summary>
        public CViewCondition this[int nIndex]
        {
            get { return (CViewCondition)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            CViewCondition obj = new CViewCondition(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        public CViewConditionSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CViewConditionSet(CDatabase Database)
            : base(Database)
        {
            // Only rows with IsObjectValid=1 are kept, ordered by Sequence, so indexer positions
            // follow Sequence.
            CommandText = "SELECT * FROM " + TableName + " WHERE (IsObjectValid=1) ORDER BY Sequence";
        }

        public CViewConditionSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CViewConditionSet(CDatabase Database, Guid mandantID)
            : base(Database)
        {
            // Same filter and order as the default query, narrowed to one MandantID given as a
            // quoted GUID.
            CommandText = string.Format("SELECT * FROM " + TableName
                + " WHERE MandantID='{0}' AND " 
                + " (IsObjectValid=1) ORDER BY Sequence", mandantID.ToString());
        }

        public void FillData()
        {
            Populate();
        }

        /// <summary>
        /// The Initializer just for this class 
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // GetObject looks up the filled table under this name.
            TableName = "viewCondition";
        }       
    }

    public class CViewCondition : CDbTableExMandant
    {
        private CAttribCondition _attribCondition;

        #region Constructors+Destructors
        public CViewCondition(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            this.ObjectID = ObjectID;
        }

        public CViewCondition(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }
        #endregion

        #region override CDbTable methods
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }
        #endregion

        #region Properties

        public Int16 SetMode
        {
            // Setters change only the in-memory attribute; Update on this class throws, so values
            // set here are not written through it.
            get { return GetAttrib("SetMode").Short; }
            set { GetAttrib("SetMode").Short = value; }
        }

        public int Sequence
        {
            get { return GetAttrib("Sequence").Int; }
            set { GetAttrib("Sequence").Int = value; }
        }

        public bool IsObjectValid
        {
            get { return GetAttrib("IsObjectValid").Bit; }
            set { GetAttrib("IsObjectValid").Bit = value; }
        }

        public Guid ActionID
        {
            get { return GetAttrib("ActionID").Guid; }
            set { GetAttrib("ActionID").Guid = value; }
        }
        #endregion

        #region Initializer
        protected override void Init()
        {
            base.Init();

            TableName = "viewCondition";
            AddAttrib(new CDbAttrib("ObjectID",     SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectName",   SqlDbType.VarChar,          CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Name",         SqlDbType.VarChar,          CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description",  SqlDbType.VarChar,          CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SetMode",      SqlDbType.SmallInt,         CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Sequence",     SqlDbType.Int,              CDbAttrib.ATTRIB, false));
            // UserRoleID, UserID and AppID are mapped but have no typed property in this class.
            AddAttrib(new CDbAttrib("UserRoleID",   SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UserID",       SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AppID",        SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsObjectValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MandantID",    SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }
        #endregion Initializer

        public override CAttribCondition AttribCondition
        {
            get
            {
                // Looked up once by ObjectID. Unlike AttribAction there is no mode to copy; a
                // missing entry yields a new CAttribCondition for this key, so the getter does not
                // return null.
                if (this._attribCondition == null)
                {
                    _attribCondition = this.Database.GetAttribCondition(this.ObjectID);
                    if (_attribCondition == null)
                    {
                        _attribCondition = new CAttribCondition(Database, ObjectID);
                    }
                }
                return _attribCondition;
            }
            set
            {
                _attribCondition = value;
            }
        }
    }

	/// <summary>
	/// Summary description for CProjectUpdSet.
	/// </summary>
	public class CProjectUpdSet : CDbSet
	{
		public CProjectUpd this[int nIndex]
		{
			// A new CProjectUpd is built from the row on each access; equality by ObjectID still
			// matches instances from the same row.
			get{ return (CProjectUpd)GetObject(nIndex); }
		}

		internal override CDbTable GetObject(int nIndex)
		{
			CProjectUpd obj = new CProjectUpd( Database, DataSet.Tables[TableName].Rows[nIndex] , true);
			return obj;
		}	

		internal CProjectUpdSet(CDatabase Database)
			: base( Database )
		{
			// Rows are sorted by Datum ascending, the SQL default direction.
			CommandText = "SELECT * FROM " + TableName + " order by Datum";
        }

        /// <summary>
        /// The Initializer just for this class 
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "viewProjectUpd";
        }

        public string GetProjectName(Guid projectID)
        {
            // Reads Tables[0] rather than the table named TableName, so the set must be filled
            // first. Zero or several rows with this ObjectID throw InvalidOperationException; one
            // row returns its Name.
            DataRow[] rows = this.DataSet.Tables[0].Select("(ObjectID ='" + projectID.ToString() + "')");
            if (rows.Length != 1)
            {
                throw new System.InvalidOperationException("The selected project doesn't exist!");
            }
            return CDbTools.GetSafeStringEmpty(rows[0]["Name"]);
        }
	}

    public class CProjectUpd : CDbTable
    {
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
        }

        public string Name
        {
            get { return GetAttrib("Name").String; }
            set { GetAttrib("Name").String = value; }
        }

        public string Description
        {
            get { return GetAttrib("Description").String; }
        }

        public int Revision
        {
            get{ return GetAttrib("Revision").Int; }
        }
        
        public string UpdateState
        {
            get { return GetAttrib("UpdateState").String; }
        }

        public string ProjectAction
        {
            get { return GetAttrib("ProjectAction").String; }
        }

        public DateTime Datum
        {
            get { return GetAttrib("Datum").DateTime; }
        }

        /// <summary>
        /// -1 unless the source row carries an AccessType column.
        /// </summary>
        private Int16 accessType = -1;

        #region Constructors+Destructors
        public CProjectUpd(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
            // As in CViewState, support depends on whether the row's table has an AccessType
            // column.
            AccessTypeSupported = row.Table.Columns.Contains("AccessType");
            if (AccessTypeSupported)
            {
                accessType = CDbTools.GetSafeShort(row["AccessType"]);
            }
        }

        public CProjectUpd(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
            AccessTypeSupported = false;
        }
        #endregion

        #region override CDbTable methods
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }
        public override void Delete()
        {
            // The one write this class allows: it deletes by ObjectID through
            // CStoredProcedures.DeleteObject with the type name Project.
            CStoredProcedures.DeleteObject(Database, ObjectID, "Project");
        }
        #endregion Update / Insert / Delete

        protected override void Init()
        {
            base.Init();

            TableName = "viewProjectUpd";
            // ObjectID is the key; Datum is the column the set orders by.
            AddAttrib(new CDbAttrib("ObjectID",		    SqlDbType.UniqueIdentifier,	CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Name",			    SqlDbType.VarChar,  CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description",		SqlDbType.VarChar,  CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision",		    SqlDbType.Int,      CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UpdateState",		SqlDbType.VarChar,  CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProjectAction",	SqlDbType.VarChar,  CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Datum",			SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// Equality goes by ObjectID only, and so does the hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is CProjectUpd)
            {
                return (obj as CProjectUpd).ObjectID.Equals(this.ObjectID);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return ObjectID.GetHashCode();
        }

        public bool AccessTypeSupported
        {
            get;
            private set;
        }

        public Int16 AccessType
        {
            get
            {
                // Reading this when AccessTypeSupported is false throws InvalidOperationException.
                if (AccessTypeSupported)
                {
                    return accessType;
                }
                else
                {
                    throw new InvalidOperationException("Check AccessTypeSupported first!");
                }
            }
        }
    }
}
