/*
 * Maps several read-only database views onto row objects derived from CDbTable and onto CDbSet
 * collections that load them. The views cover project status, role, stack info, spare stock
 * element, task role instance and task role product type instance. Each row class names its view
 * and declares its columns with their SqlDbType in Init through AddAttrib. Its typed properties
 * then read and write those columns through GetAttrib, using the same name string. Each set class
 * builds CommandText in its constructor, loads rows through FillData and Populate, and wraps row n
 * of DataSet.Tables[TableName] in a new row object on every indexer read.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

	/// <summary>
	/// Row of viewProjectStatus scoped by MandantID. Its status attribute object is loaded from the
	/// database on first use and then kept in a field for later reads.
	/// </summary>
	public class  CViewProjectStatus : CDbTableExMandant 

	{	
		//
		private CAttribProjectStatus _attribProjectStatus;

		/// <summary>
		/// Creates a row that is known only by its key. Every column other than ObjectID keeps the
		/// default value given by the base class until it is set.
		/// </summary>
		public CViewProjectStatus(CDatabase Database, Guid ObjectID)
			:base (Database)
		{	
			GetAttrib("ObjectID").Guid = ObjectID;
		}
		/// <summary>
		/// Wraps a DataRow that is already loaded; CViewProjectStatusSet.GetObject always passes
		/// true for bPopulate.
		/// </summary>
		public CViewProjectStatus(CDatabase Database, DataRow row, bool bPopulate)
			:base (Database,row, bPopulate)
		{}

		//incldued from the element table
		public int Sequence
		{
			get { return this.GetAttrib("Sequence").Int; }
			set { this.GetAttrib("Sequence").Int = value; }		
		}

		//incldued from the element table
		public eProjectLoadGraphCalculation LoadGraph
		{
			// The column is stored as int and cast to the enum. C# does not check the cast, so a
			// number with no matching enum member still comes back as an
			// eProjectLoadGraphCalculation value.
			get { return (eProjectLoadGraphCalculation)this.GetAttrib("LoadGraph").Int; }
			set { this.GetAttrib("LoadGraph").Int = (int)value; }		
		}

		#region Read only 

		// Methoden, die ueberschrieben werden muessen
		public override void Update()
		{
			 // Any code path that tries to save or remove a project status through this view gets
			 // a NotSupportedException, so changes must go through another object.
			 throw new System.NotSupportedException("This is read only object!");
		}

		public override void Delete()
		{
			 throw new System.NotSupportedException("This is read only object!");
		}

		#endregion
	
		// Methoden, die ueberschrieben werden muessen
		public override CAttribProjectStatus AttribProjectStatus
		{
			// The first read asks Database.GetAttribProjectStatus for this ObjectID. If that
			// returns null, a new CAttribProjectStatus is built for the same key, so the getter
			// never returns null. The result is cached, so later reads do not query again even if
			// the database changes in between.
			get
			{
				if(this._attribProjectStatus == null)
				{
					this._attribProjectStatus = this.Database.GetAttribProjectStatus(ObjectID);
					if(this._attribProjectStatus == null)
					{
						this._attribProjectStatus = new CAttribProjectStatus(this.Database, ObjectID);
					}
				}
				return this._attribProjectStatus;
			}
			set 		
			{
				// Replaces the cached object; assigning null makes the next read load it from the
				// database again.
				this._attribProjectStatus = value; 
			}
		}

		protected override void Init()
		{
			base.Init();	

			// Set after base.Init so that this view name is used, and before the AddAttrib calls
			// that declare its columns.
			TableName = "viewProjectStatus";
	
			AddAttrib(new CDbAttrib("Name", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Description", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			// Objekt -> addatrib gemeindet in CDbTable ObjectID, normalerweise PrimaryKey
			// Mandant -> addatrib in CDbTableExMandant MandantID
			
			AddAttrib(new CDbAttrib("MandantID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			// Sequence and LoadGraph are declared as Int so that the .Int accessors in the
			// Sequence and LoadGraph properties match the column type.
			AddAttrib(new CDbAttrib("Sequence", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));		
			AddAttrib(new CDbAttrib("LoadGraph", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));		
		}
	}
	
	/// <summary>
	/// Loads viewProjectStatus rows and hands them out as CViewProjectStatus objects.
	/// </summary>
	public class CViewProjectStatusSet : CDbSet 
	{
		/// <summary>
		/// Builds a fresh object on every read. Two reads of the same index give distinct
		/// instances, and an AttribProjectStatus cached on one of them is not seen by the other.
		/// </summary>
		new public CViewProjectStatus this[int nIndex]
		{
			get { return (CViewProjectStatus)GetObject(nIndex); }	

		}

		internal override CDbTable GetObject(int nIndex) 
		{
			// nIndex must lie within the Rows count of the loaded table. The table is looked up by
			// TableName, so FillData must have run first.
			CViewProjectStatus p = new CViewProjectStatus(Database, DataSet.Tables[TableName].Rows[nIndex] ,true);
			return p;
		}

		/// <summary>
		/// The caller's SQL is used as given. Rows are read back through the attributes declared by
		/// CViewProjectStatus, so its columns should carry those names.
		/// </summary>
		public CViewProjectStatusSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;	
		}

		public CViewProjectStatusSet(CDatabase Database) : base(Database)
		{
			// TableName is read here, so the view name set in Init must already be in place when
			// this body runs.
			CommandText = "SELECT * FROM " + TableName;		
		}

		public CViewProjectStatusSet(CDatabase Database, int nCount) : base(Database)
		{
			// With nCount 10 this builds "SELECT TOP 10 * FROM viewProjectStatus". There is no
			// ORDER BY, so the SQL server chooses which rows come back.
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;		
		}
	
		public void FillData()
		{
			// Public entry to Populate, which runs CommandText; call it before using the indexer.
			Populate();
		}

		protected override  void Init()
		{
			base.Init();	

			TableName = "viewProjectStatus";
		}
	}
	//-----------------------------End CViewProjectStatus
	//
	public class  CViewRole : CDbTableExMandant 
	{	
		private CAttribRole attribRole;	// Default Wert ist null

		/// <summary>
		/// Sets only the key; the other columns stay at their defaults.
		/// </summary>
		public CViewRole(CDatabase Database, Guid ObjectID)
			:base (Database)
		{	
			GetAttrib("ObjectID").Guid = ObjectID;
		}
		public CViewRole(CDatabase Database, DataRow row, bool bPopulate)
			:base (Database,row, bPopulate)
		{}
	
		#region Read only 
		// Methoden, die ueberschrieben werden muessen
		public override void Update()
		{
			 // viewRole rows cannot be saved through this object; Update and Delete both throw.
			 throw new System.NotSupportedException("This is read only object!");
		}

		public override void Delete()
		{
			 throw new System.NotSupportedException("This is read only object!");
		}
		#endregion

		protected override void Init()
		{
			base.Init();	

			TableName = "viewRole";

			AddAttrib(new CDbAttrib("Name", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Description", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			// Objekt -> addatrib gemeindet in CDbTable ObjectID, normalerweise PrimaryKey
			// Mandant -> addatrib in CDbTableExMandant MandantID
			AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MandantID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

		}

		/// <summary>
		/// Lazy loading works as in CViewProjectStatus.AttribProjectStatus: the first read tries
		/// Database.GetAttribRole for ObjectID, falls back to a new CAttribRole for the same key,
		/// and keeps the result in attribRole for later reads.
		/// </summary>
		public override CAttribRole AttribRole
		{
			get
			{
				if (this.attribRole == null)
				{
					this.attribRole = this.Database.GetAttribRole(ObjectID);
					if (this.attribRole == null)
					{
						this.attribRole = new CAttribRole(this.Database, ObjectID);
					}

				}
				return attribRole;
			}
			set 
			{
				bool aNew =  value != null;
			}
		}
	}
	
	/// <summary>
	/// Loads viewRole rows and exposes each one as a CViewRole.
	/// </summary>
	public class CViewRoleSet : CDbSet 
	{
		new public CViewRole this[int nIndex]
		{
			get { return (CViewRole)GetObject(nIndex); }	

		}

		internal override CDbTable GetObject(int nIndex) 
		{
			// Each call builds a new CViewRole from the DataRow, so an AttribRole loaded on one
			// instance is not shared with the next.
			CViewRole s = new CViewRole(Database, DataSet.Tables[TableName].Rows[nIndex] ,true);
			return s;
		}

		public CViewRoleSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;	
		}

		public CViewRoleSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;		
		}

		public CViewRoleSet(CDatabase Database, int nCount) : base(Database)
		{
			// nCount goes straight into the text; for example, 5 gives "SELECT TOP 5 * FROM
			// viewRole".
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;		
		}
	
		public void FillData()
		{
			// Runs CommandText through Populate; the indexer depends on the table this fills.
			Populate();
		}

		protected override  void Init()
		{
			base.Init();	

			TableName = "viewRole";
		}
	}
    //-----------------------------End CViewRole

	public class CViewStackInfo : CDbTable 
	{
		/// <summary>
		/// Cached wrapper around the Matrix column. It is built on the first get and then kept in
		/// step by the Matrix setter.
		/// </summary>
		private CMatrix dbMatrix;
		// Konstruktoren, die eigentlich vererbt werden muessten.
		public string Name
		{
			get { return GetAttrib("Name").String; }
			set { GetAttrib("Name").String = value; }
		}
		
		public int StackNr
		{
			get { return GetAttrib("StackNr").Int; }
            // Columns of viewStackInfo: Name, StackNr, StackLevel and Matrix, keyed by ElementID.
            set { GetAttrib("StackNr").Int = value; }
		}

        public short StackLevel
        {
            // Read through .Short because StackLevel is declared as SmallInt in Init.
            get { return GetAttrib("StackLevel").Short; }
            set { GetAttrib("StackLevel").Short = value; }
        }

		public CMatrix Matrix
		{
			// On the first read the Binary column is wrapped in a new CMatrix and cached. Later
			// reads return that same instance, not a fresh one built from the column.
			get { if(dbMatrix == null){this.dbMatrix = new CMatrix(this.GetAttrib("Matrix").Binary);}return dbMatrix;}
			set 
			{
				// Null clears the column and also the cached matrix's BinData. The same CMatrix
				// instance is kept, so references handed out earlier now see empty data.
				if(value == null)
				{
					GetAttrib("Matrix").Binary = null;
					if(dbMatrix != null)
					{
						this.dbMatrix.BinData = null;
					}
				}
				else
				{
					// Only value.BinData is stored, in the column and in any cached matrix; the
					// value object itself is not kept. Later gets return the cached instance, or a
					// new one built from the column if no matrix was cached yet.
					GetAttrib("Matrix").Binary = value.BinData;
					if(dbMatrix != null)
					{
						this.dbMatrix.BinData = value.BinData;
					}
				}	
			
			}
		}


		/// <summary>
		/// Internal, so these objects are created only inside this assembly, for example when rows
		/// are loaded from a set.
		/// </summary>
		internal CViewStackInfo(CDatabase Database, DataRow row, bool bPopulate)
			:base (Database, row, bPopulate)
		{	}

		/// <summary>
		/// Builds a fresh stack info for the element whose key is passed in ObjectID and stored as
		/// ElementID. Name starts empty.
		/// </summary>
		internal CViewStackInfo (CDatabase Database, Guid ObjectID)
			:base (Database)
		{	
			//ein neuer CViewStackInfo darf nur in Verbindung mit einem StackInfo instanziiert werden, 
			//da das sonst keinerlei Sinn ergeben würde. Aller anderen Properties erhalten ganz einfach 
			//default-Werten.
			GetAttrib("Name").String = string.Empty;
			GetAttrib("ElementID").Guid = ObjectID;
			//Nachhero von Hand zu setzen!!
			GetAttrib("StackNr").Int = -1;
			// -1 marks StackNr and StackLevel as not yet assigned; callers must set both
			// afterwards.
			GetAttrib("StackLevel").Int = -1;
		}

		protected override void Init()
		{
			base.Init();	

			TableName = "viewStackInfo";

			// ElementID is declared with CDbAttrib.PKEY, unlike the other columns in this file,
			// which all use CDbAttrib.ATTRIB.
			AddAttrib(new CDbAttrib("ElementID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Name", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StackNr", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StackLevel", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Matrix", System.Data.SqlDbType.Binary, CDbAttrib.ATTRIB, false));
		}
	}

    //-----------------------------End CViewStackInfo
	// Anzeigeansicht für Bauteile als Lagerbestand
	public class  CviewSpareStockElement : CDbTable 
	{	
		/// <summary>
		/// Sets no column itself; every attribute keeps the default value given by the base class.
		/// </summary>
		public CviewSpareStockElement(CDatabase Database, Guid ObjectID)
			:base (Database)
		{	
		}
		public CviewSpareStockElement(CDatabase Database, DataRow row, bool bPopulate)
			:base (Database,row, bPopulate)
		{}

		#region Read only 

		// Methoden, die ueberschrieben werden muessen
		public override void Update()
		{
			 // viewSpareStockElement is display-only here: Update and Delete throw
			 // NotSupportedException.
			 throw new System.NotSupportedException("This is read only object!");
		}

		public override void Delete()
		{
			 throw new System.NotSupportedException("This is read only object!");
		}

		#endregion

		#region Get the Attributes
		/// <summary>
		/// ObjectID is declared by this class itself in Init and read through the same name string.
		/// </summary>
		public Guid ObjectID
		{
			get { return this.GetAttrib("ObjectID").Guid; }
			set { this.GetAttrib("ObjectID").Guid = value; }		
		}

		public Int32 SpareStockElementNr
		{
			get { return this.GetAttrib("SpareStockElementNr").Int; }
			set { this.GetAttrib("SpareStockElementNr").Int = value; }		
		}

		public Guid SpareStockElementType
		{
			get { return this.GetAttrib("SpareStockElementType").Guid; }
			set { this.GetAttrib("SpareStockElementType").Guid = value; }		
		}

		public string StockName
		{
			get { return this.GetAttrib("StockName").String; }
			set { this.GetAttrib("StockName").String = value; }		
		}

		public string StockDescription
		{
			get { return this.GetAttrib("StockDescription").String; }
			set { this.GetAttrib("StockDescription").String = value; }		
		}

		public Guid StockType
		{
			get { return this.GetAttrib("StockType").Guid; }
			set { this.GetAttrib("StockType").Guid = value; }		
		}

		/// <summary>
		/// Width, length, weight and thickness are Float columns and are read through .Double as C#
		/// doubles.
		/// </summary>
		public Double SpareStockElementWidth
		{
			get { return this.GetAttrib("SpareStockElementWidth").Double; }
			set { this.GetAttrib("SpareStockElementWidth").Double = value; }		
		}

		public Double SpareStockElementLength
		{
			get { return this.GetAttrib("SpareStockElementLength").Double; }
			set { this.GetAttrib("SpareStockElementLength").Double = value; }		
		}

		public Double SpareStockElementWeight
		{
			get { return this.GetAttrib("SpareStockElementWeight").Double; }
			set { this.GetAttrib("SpareStockElementWeight").Double = value; }		
		}

		public Double SpareStockElementThickness
		{
			get { return this.GetAttrib("SpareStockElementThickness").Double; }
			set { this.GetAttrib("SpareStockElementThickness").Double = value; }		
		}

		public string SpareStockElementCatType
		{
			get { return this.GetAttrib("SpareStockElementCatType").String; }
			set { this.GetAttrib("SpareStockElementCatType").String = value; }		
		}

		public string SpareStockElementMaterial
		{
			get { return this.GetAttrib("SpareStockElementMaterial").String; }
			set { this.GetAttrib("SpareStockElementMaterial").String = value; }		
		}

		public string SpareStockElementExpositionClass
		{
			get { return this.GetAttrib("SpareStockElementExpositionClass").String; }
			set { this.GetAttrib("SpareStockElementExpositionClass").String = value; }		
		}

		public string ObjectName
		{
			get { return this.GetAttrib("ObjectName").String; }
			set { this.GetAttrib("ObjectName").String = value; }		
		}

		/// <summary>
		/// Uses the DateTime accessor to match the DateTime column declared in Init.
		/// </summary>
		public DateTime SpareStockElementCutDate
		{
			get { return this.GetAttrib("SpareStockElementCutDate").DateTime; }
			set { this.GetAttrib("SpareStockElementCutDate").DateTime = value; }		
		}
		public System.Guid InitialElementID
		{
			get { return this.GetAttrib("InitialElementID").Guid; }
			set { this.GetAttrib("InitialElementID").Guid = value; }		
		}
		#endregion

		protected override void Init()
		{
			base.Init();	

			// Every column in this view is declared as a plain ATTRIB with no PKEY.
			TableName = "viewSpareStockElement";

			AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementNr", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StockName", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StockDescription", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StockType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			// Float columns map to the Double properties above; a mismatch between declared type
			// and accessor would affect how the value is read.
			AddAttrib(new CDbAttrib("SpareStockElementWidth", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementLength", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementWeight", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementThickness", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementCatType", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementMaterial", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementExpositionClass", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ObjectName", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SpareStockElementCutDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("InitialElementID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));

		}
	}
	
	/// <summary>
	/// Loads viewSpareStockElement rows into CviewSpareStockElement objects.
	/// </summary>
	public class CviewSpareStockElementSet : CDbSet 
	{
		new public CviewSpareStockElement this[int nIndex]
		{
			get { return (CviewSpareStockElement)GetObject(nIndex); }	

		}

		internal override CDbTable GetObject(int nIndex) 
		{
			// nIndex is a zero-based position in the loaded table; FillData must have run first.
			CviewSpareStockElement p = new CviewSpareStockElement(Database, DataSet.Tables[TableName].Rows[nIndex] ,true);
			return p;
		}

		public CviewSpareStockElementSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;	
		}

		public CviewSpareStockElementSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;		
		}

		public CviewSpareStockElementSet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 20 gives "SELECT TOP 20 * FROM viewSpareStockElement"; which
			// rows come back is up to the server.
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;		
		}
	
		public void FillData()
		{
			// Fills the DataSet that GetObject later reads.
			Populate();
		}

		protected override  void Init()
		{
			base.Init();	

			TableName = "viewSpareStockElement";
		}
	}
	//-----------------------------End CviewSpareStockElement
	public class  CViewTaskRoleInstance : CDbTable 
	{	
		/// <summary>
		/// Sets no column; an object built this way has only default values.
		/// </summary>
		public CViewTaskRoleInstance(CDatabase Database, Guid ObjectID)
			:base (Database)
		{	
		}
		public CViewTaskRoleInstance(CDatabase Database, DataRow row, bool bPopulate)
			:base (Database,row, bPopulate)
		{}
	
		#region Ueberschriebene Methoden 
		// Methoden, die ueberschrieben werden muessen
		public override void Update()
		{
			 // The task role instance view is read-only here; saving or deleting through this
			 // object throws.
			 throw new System.NotSupportedException("This is read only object!");
		}

		public override void Delete()
		{
			 throw new System.NotSupportedException("This is read only object!");
		}
		#endregion

		#region Attribute
		public double RequiredCapacity
		{
			get { return GetAttrib("RequiredCapacity").Double; }
            set { GetAttrib("RequiredCapacity").Double = value; }
		}
		public System.Guid RoleInstanceID
		{
			get { return GetAttrib("RoleInstanceID").Guid; }
            set { GetAttrib("RoleInstanceID").Guid = value; }
		}
		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
		}
		public System.Guid TaskType
		{
			get { return GetAttrib("TaskType").Guid; }
            set { GetAttrib("TaskType").Guid = value; }
		}
		public System.Guid EmployeeID
		{
			get { return GetAttrib("EmployeeID").Guid; }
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
		/// Priority is declared as SmallInt, so it is read as Int16 through .Short.
		/// </summary>
		public Int16 Priority
		{
			get { return GetAttrib("Priority").Short; }
            set { GetAttrib("Priority").Short = value; }
		}
		public Int32 Division
		{
			get { return GetAttrib("Division").Int; }
            set { GetAttrib("Division").Int = value; }
		}
		public System.Guid RoleID
		{
			get { return GetAttrib("RoleID").Guid; }
            set { GetAttrib("RoleID").Guid = value; }
		}
		public System.Guid PLUType
		{
			get { return GetAttrib("PLUType").Guid; }
            set { GetAttrib("PLUType").Guid = value; }
		}
		public double Progress
		{
			get { return GetAttrib("Progress").Double; }
            set { GetAttrib("Progress").Double = value; }
		}
		/// <summary>
		/// Relative is declared as Bit and read through .Bit as a C# bool.
		/// </summary>
		public bool Relative
		{
			get { return GetAttrib("Relative").Bit; }
            set { GetAttrib("Relative").Bit = value; }
		}
		#endregion

		protected override void Init()
		{
			base.Init();	

			// The columns below must match the property names above exactly, because every getter
			// and setter looks them up by that string.
			TableName = "viewTaskRoleInstance";

			AddAttrib(new CDbAttrib("RequiredCapacity", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("RoleInstanceID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("TaskType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EmployeeID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StartDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EndDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Priority", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Division", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("RoleID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PLUType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Progress", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Relative", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
		}
	}
	
	/// <summary>
	/// Loads viewTaskRoleInstance rows into CViewTaskRoleInstance objects.
	/// </summary>
	public class CViewTaskRoleInstanceSet : CDbSet 
	{
		new public CViewTaskRoleInstance this[int nIndex]
		{
			get { return (CViewTaskRoleInstance)GetObject(nIndex); }	

		}

		internal override CDbTable GetObject(int nIndex) 
		{
			// Builds a new wrapper on each call, so changes made to one returned object do not
			// show up in another read of the same index.
			CViewTaskRoleInstance p = new CViewTaskRoleInstance(Database, DataSet.Tables[TableName].Rows[nIndex] ,true);
			return p;
		}

		public CViewTaskRoleInstanceSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;	
		}

		public CViewTaskRoleInstanceSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;		
		}

		public CViewTaskRoleInstanceSet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 3 gives "SELECT TOP 3 * FROM viewTaskRoleInstance".
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;		
		}
	
		public void FillData()
		{
			// Must run before the indexer, which reads the table this fills.
			Populate();
		}

		protected override  void Init()
		{
			base.Init();	

			TableName = "viewTaskRoleInstance";
		}
	}
	//-----------------------------End CViewTaskRoleInstance

	public class CViewTaskRoleProductTypeInstance : CDbTable 
	{
		#region Extra-Methoden

		/// <summary>
		/// Row of viewTaskRoleProductTypeInstance. It declares the task role instance columns again
		/// and adds product type columns, instead of deriving from CViewTaskRoleInstance.
		/// </summary>
		public CViewTaskRoleProductTypeInstance(CDatabase Database, Guid ObjectID)
			:base (Database)
		{}
		public CViewTaskRoleProductTypeInstance(CDatabase Database, DataRow row, bool bPopulate)
			:base (Database,row, bPopulate)
		{}


		#region Read-Only
		public override void  Update()
		{
			// Update and Delete both throw NotSupportedException, so this object is read-only.
			throw new NotSupportedException("This is read only object!");
		}
	
		public override void  Delete()
		{
			throw new NotSupportedException("This is read only object!");
		}
		#endregion

		#region Attribute
		public double RequiredCapacity
		{
			get { return GetAttrib("RequiredCapacity").Double; }
            set { GetAttrib("RequiredCapacity").Double = value; }
		}
		public System.Guid RoleInstanceID
		{
			get { return GetAttrib("RoleInstanceID").Guid; }
            set { GetAttrib("RoleInstanceID").Guid = value; }
		}
		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
		}
		public System.Guid TaskType
		{
			get { return GetAttrib("TaskType").Guid; }
            set { GetAttrib("TaskType").Guid = value; }
		}
		public System.Guid EmployeeID
		{
			get { return GetAttrib("EmployeeID").Guid; }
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
		public Int16 Priority
		{
			get { return GetAttrib("Priority").Short; }
            set { GetAttrib("Priority").Short = value; }
		}
		public int Division
		{
			get { return GetAttrib("Division").Int; }
            set { GetAttrib("Division").Int = value; }
		}
		public System.Guid RoleID
		{
			get { return GetAttrib("RoleID").Guid; }
            set { GetAttrib("RoleID").Guid = value; }
		}
		public System.Guid PLUType
		{
			get { return GetAttrib("PLUType").Guid; }
            set { GetAttrib("PLUType").Guid = value; }
		}
		public double Progress
		{
			get { return GetAttrib("Progress").Double; }
            set { GetAttrib("Progress").Double = value; }
		}
		public bool Relative
		{
			get { return GetAttrib("Relative").Bit; }
            set { GetAttrib("Relative").Bit = value; }
		}
		/// <summary>
		/// Columns from here on belong only to this view: the product type instance, its type, and
		/// its efficiency, quantity and progress values.
		/// </summary>
		public System.Guid ProductTypeInstanceID 
		{           
			get
			{ 
			return GetAttrib("ProductTypeInstanceID").Guid; 
			}         
            set
			{ 
			GetAttrib("ProductTypeInstanceID").Guid = value; 
			}
		}
		public System.Guid ProductTypeID 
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
		public double PTEfficiency 
		{           
			get
			{ 
			return GetAttrib("PTEfficiency").Double; 
			}         
            set
			{ 
			GetAttrib("PTEfficiency").Double = value; 
			}
		}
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
		/// PTProgress is a separate column from Progress; each property reads its own column.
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
		
		#endregion		

		protected override void Init()
		{
			base.Init();	

			// Declares the 13 task role instance columns, then the 5 product type columns, each by
			// the exact name its property uses.
			TableName = "viewTaskRoleProductTypeInstance";

			AddAttrib(new CDbAttrib("RequiredCapacity", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("RoleInstanceID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("TaskType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EmployeeID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StartDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EndDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Priority", System.Data.SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Division", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("RoleID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PLUType", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Progress", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Relative", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			// Product type keys are UniqueIdentifier columns; the PT values are Float columns read
			// through .Double.
			AddAttrib(new CDbAttrib("ProductTypeInstanceID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ProductTypeID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PTProgress", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PTEfficiency", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PTPLUQuantity", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));

		}
	}
	
	/// <summary>
	/// Loads viewTaskRoleProductTypeInstance rows into CViewTaskRoleProductTypeInstance objects.
	/// </summary>
	public class CViewTaskRoleProductTypeInstanceSet : CDbSet 
	{
		new public CViewTaskRoleProductTypeInstance this[int nIndex]
		{
			get { return (CViewTaskRoleProductTypeInstance)GetObject(nIndex); }	

		}

		internal override CDbTable GetObject(int nIndex) 
		{
			// The row index must be below the Rows count of the table that FillData loaded.
			CViewTaskRoleProductTypeInstance p = new CViewTaskRoleProductTypeInstance(Database, DataSet.Tables[TableName].Rows[nIndex] ,true);
			return p;
		}

		public CViewTaskRoleProductTypeInstanceSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			// The custom query must return the columns declared in
			// CViewTaskRoleProductTypeInstance.Init, because each property reads its column by
			// name.
			CommandText = csSqlCommand;	
		}

		public CViewTaskRoleProductTypeInstanceSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;		
		}

		public CViewTaskRoleProductTypeInstanceSet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 50 gives "SELECT TOP 50 * FROM viewTaskRoleProductTypeInstance".
			CommandText = "SELECT TOP " + nCount + " * FROM " + TableName;		
		}
	
		public void FillData()
		{
			// Runs CommandText through Populate so that the indexer has rows to wrap.
			Populate();
		}

		protected override  void Init()
		{
			base.Init();	

			// The constructors read TableName when they build CommandText, so this value must be
			// set before their bodies run.
			TableName = "viewTaskRoleProductTypeInstance";
		}
	}
	//-----------------------------End CViewTaskRoleProductTypeInstance
}
