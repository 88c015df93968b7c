using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Class CAttribGuidAttrib uses tabAttribGuidAttrib for storing data
	///		AttribGuidAttribID	uniqueidentifier	16	0	0	0	0		
	///		ObjectID		uniqueidentifier		COLUMN_SET		False
	///		Value	uniqueidentifier		COLUMN_SET		False
	///		FreeAttribID		uniqueidentifier		COLUMN_SET		False
	/// </summary>
	public class CAttribGuidAttrib : CDbTable
	{

	#region public properties

		/// <summary>
		/// Primary identifier of the row; the value-taking constructor always assigns a fresh Guid
		/// here, while the row constructor takes it from the database.
		/// </summary>
		public System.Guid AttribGuidAttribID
		{
			get {return GetAttrib("AttribGuidAttribID").Guid;}
			set {GetAttrib("AttribGuidAttribID").Guid = value;}
		}

		public System.Guid ObjectID
		{
			get {return GetAttrib("ObjectID").Guid;}
			set {GetAttrib("ObjectID").Guid = value;}
		}

		public System.Guid Value
		{
			get { return GetAttrib("Value").Guid; }
			set { GetAttrib("Value").Guid = value; }
		}

		public System.Guid FreeAttribID
		{
			get {return GetAttrib("FreeAttribID").Guid;}
			set {GetAttrib("FreeAttribID").Guid = value;}
		}

		/// <summary>
		/// Revision is registered in Init but is not a constructor parameter, so new objects leave
		/// it at whatever default the base attribute holds.
		/// </summary>
		public int Revision
		{
			get {return GetAttrib("Revision").Int;}
			set {GetAttrib("Revision").Int = value;}
		}

	#endregion


	#region constructor

		public CAttribGuidAttrib() : base()
		{
		}
		
		public CAttribGuidAttrib( CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Sets only the identifier; ObjectID, Value and FreeAttribID stay unset until assigned or
		/// loaded.
		/// </summary>
		public CAttribGuidAttrib( CDatabase Database, System.Guid AttribGuidAttribID) : base(Database)
		{
			GetAttrib("AttribGuidAttribID").Guid = (System.Guid) AttribGuidAttribID;
		}

		/// <summary>
		/// Creates a new record with its own Guid; the caller supplies the owning object, the
		/// stored Guid value and the free attribute it belongs to.
		/// </summary>
		public CAttribGuidAttrib( CDatabase Database, System.Guid ObjectID, System.Guid Value, System.Guid FreeAttribID) : base(Database)
		{
			GetAttrib("AttribGuidAttribID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = (System.Guid) ObjectID;
			GetAttrib("Value").Guid = (System.Guid) Value;
			GetAttrib("FreeAttribID").Guid = (System.Guid) FreeAttribID;
		}

	#endregion


	#region overrides


		override protected void Init()
		{
			base.Init();

			TableName = "tabAttribGuidAttrib";

			// Column names registered here must match the names used by the property getters,
			// since every property looks its attribute up by string.
			AddAttrib(new CDbAttrib("AttribGuidAttribID",	SqlDbType.UniqueIdentifier,	CDbAttrib.FKEY));
			AddAttrib(new CDbAttrib("ObjectID",	SqlDbType.UniqueIdentifier,	CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("Value",	SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("FreeAttribID",	SqlDbType.UniqueIdentifier,	CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("Revision",	SqlDbType.Int,	CDbAttrib.ATTRIB));
		}

		/// <summary>
		/// Row identity for selection is the pair ObjectID and FreeAttribID, so one object holds at
		/// most one value per free attribute in this lookup.
		/// </summary>
		public override object[] TableSelectObjects()
		{
			// The order of values must match the order of column names in TableSelectColumns, as
			// the two arrays are used side by side.
			return new object[] {	GetAttrib("ObjectID").Value, 
									GetAttrib("FreeAttribID").Value		};
		}
		
		public override string[] TableSelectColumns()
		{
			return new string[] {	"ObjectID", 
									"FreeAttribID"		};
		}
		
	#endregion


	}


	/// <summary>
	/// Class CAttribGuidAttribSet for holding a collection of tabAttribGuidAttrib objects
	/// </summary>
	public class CAttribGuidAttribSet : CDbSet
	{



		/// <summary>
		/// This property Returns CDbTable Object for given nIndex
		/// </summary>
		/// <param name="nIndex">The index of this object</param>
		/// <returns>tabAttribGuidAttrib Object</returns>
		public CAttribGuidAttrib this[int nIndex]
		{
			get { return (CAttribGuidAttrib) GetObject(nIndex);}
		}

		
		/// <summary>
		/// This function returns CDbTable Object for given nIndex
		/// </summary>
		/// <param name="nIndex">Index of the Object</param>
		/// <returns>Object of Type CDbTable</returns>
		internal override CDbTable GetObject(int nIndex)
		{
			// A new wrapper is built on every index access, so two reads of the same index return
			// distinct objects over the same DataRow.
			CAttribGuidAttrib myObject = new CAttribGuidAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return myObject;
		}

		/// <summary>
		///Constructor for a Custom Sql Command
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		/// <param name="csSqlCommand">The Sql Command that should be executed</param>
		internal CAttribGuidAttribSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}
		/// <summary>
		/// This constructor Initailizes the CAttribGuidAttribSet
		/// Holds all AttribGuidAttrib records
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		public CAttribGuidAttribSet(CDatabase Database) : base(Database)
		{
			// TableName is already set here because the base constructor runs Init before this
			// body.
			CommandText = "SELECT * FROM " + TableName;
		}

		/// <summary>
		/// This constructor Initailizes the CAttribGuidAttribSet
		/// Returns only certain counts of AttribGuidAttrib records 
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		/// <param name="nCount">Number of records that should be retrieved</param>
		internal CAttribGuidAttribSet(CDatabase Database, int nCount) : base(Database)
		{
			// nCount is formatted straight into the SQL text; a zero count yields TOP 0 and
			// returns no rows.
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
	

		/// <summary>
		/// This constructor initializes the tabAttribGuidAttribSet
		/// The results are retrieved through the result from the select command
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		/// <param name="cmd">The Select Command object from which the results are retrieved</param>
		internal CAttribGuidAttribSet(CDatabase Database, System.Data.IDbCommand cmd) : base(Database)
		{
			objSelectCommand = cmd;
		}

		#region overrides
		/// <summary>
		/// Both the set and the item class name the same table, so the two names must be kept
		/// equal.
		/// </summary>
		override protected void Init()
		{
			base.Init();
			TableName = "tabAttribGuidAttrib";
		}
		#endregion

	}
}
