/*
 * Maps three kinds of row to typed objects: user accounts in tabAttribUser, user rights in
 * tabAttribUserRight, and sets that load either by index. Each class registers its columns in Init
 * and exposes them through properties backed by named attributes. CAttribUser adds logic to
 * Password: when the row's Encrypt bit is set, the stored text is the Base64 form of the
 * password's UTF-16 bytes, and the getter reverses that. Both full constructors set Encrypt before
 * Password, and that order decides how the password is stored.
 */
using System;
using System.Data;
using System.Text;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribUser : CDbTable
	{
		public Guid AttribUserID { get { return GetAttrib("AttribUserID").Guid; } set { GetAttrib("AttribUserID").Guid = value; } }
		public Guid ObjectID		{ get { return GetAttrib("ObjectID").Guid; }			set { GetAttrib("ObjectID").Guid = value; } }
		public String Account	{ get { return GetAttrib("Account").String; }	set { GetAttrib("Account").String = value; } }
		public short Authentication { get { return GetAttrib("Authentication").Short; }	set { GetAttrib("Authentication").Short = value; } }
		/// <summary>
		/// Encoding depends on Encrypt at the moment of each read or write; flipping Encrypt later
		/// does not re-encode the stored string, so the getter would then misread it.
		/// </summary>
		public string Password
		{
			get
			{
				string passwd = GetAttrib("Password").String;
				// Convert.FromBase64String throws FormatException when the stored text is not
				// valid Base64, for example a value written while Encrypt was false.
				if (Encrypt)
					return Encoding.Unicode.GetString(Convert.FromBase64String(passwd));
				return passwd;
			}
            set
            {
				string passwd = value;
				// For "ab" the UTF-16 bytes 61 00 62 00 become "YQBiAA==" in the Password column;
				// with Encrypt false the text is stored as given.
				if (Encrypt)
					passwd = Convert.ToBase64String(Encoding.Unicode.GetBytes(passwd));

				GetAttrib("Password").String = passwd;
			}
		}
		public String FirstName	{ get { return GetAttrib("FirstName").String; }	set { GetAttrib("FirstName").String = value; } }
		public String MiddleName	{ get { return GetAttrib("MiddleName").String; }		set { GetAttrib("MiddleName").String = value; } }
		public String LastName	{ get { return GetAttrib("LastName").String; }	set { GetAttrib("LastName").String = value; } }
		public int EmployeeNr		{ get { return GetAttrib("EmployeeNr").Int; }			set { GetAttrib("EmployeeNr").Int = value; } }
		public Guid UserRoleID	{ get { return GetAttrib("UserRoleID").Guid; }	set { GetAttrib("UserRoleID").Guid = value; } }
		/// <summary>
		/// Read by both Password accessors, so it must hold its final value before Password is
		/// assigned.
		/// </summary>
		public bool Encrypt { get { return GetAttrib("Encrypt").Bit; } set { GetAttrib("Encrypt").Bit = value; } }
		public int Revision			{ get { return GetAttrib("Revision").Int; }				set { GetAttrib("Revision").Int = value; } }
		public CAttribUser() : base() {}
		public CAttribUser(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) {}
		/// <summary>
		/// Sets only the primary key and leaves every other column at its default.
		/// </summary>
		public CAttribUser(CDatabase Database, Guid AttribUserID) : base(Database) { GetAttrib("AttribUserID").Guid = AttribUserID; }
        /// <summary>
        /// Leaves FirstName, MiddleName, LastName and EmployeeNr unset; the longer overload below
        /// fills them too.
        /// </summary>
        public CAttribUser(CDatabase Database, Guid ObjectID, String Account, String Password, short Authentication, Guid UserRoleID) : base(Database) 
        { 
			GetAttrib("AttribUserID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid  = ObjectID;
			GetAttrib("Account").String = Account;
			GetAttrib("Authentication").Short = Authentication;

			GetAttrib("UserRoleID").Guid = UserRoleID;
			// Set before the Password assignment below; in the reverse order the password would be
			// stored as plain text yet read back through Base64 decoding.
			GetAttrib("Encrypt").Bit = true;

			this.Password = Password;
        }
 		/// <summary>
 		/// Fills every column but Revision and, like the shorter overload, turns Encrypt on before
 		/// storing the password so it is saved Base64-encoded.
 		/// </summary>
 		public CAttribUser(CDatabase Database, Guid ObjectID, String Account, String Password, short Authentication, String FirstName,
			String MiddleName, String LastName, int EmployeeNr, Guid UserRoleID) : base(Database) 
		{ 
			GetAttrib("AttribUserID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid  = ObjectID;
			GetAttrib("Account").String = Account;
			GetAttrib("Authentication").Short = Authentication;
			GetAttrib("FirstName").String = FirstName;
			GetAttrib("MiddleName").String = MiddleName;
			GetAttrib("LastName").String = LastName;
			GetAttrib("EmployeeNr").Int = EmployeeNr;

			GetAttrib("UserRoleID").Guid = UserRoleID;
			GetAttrib("Encrypt").Bit = true;

			this.Password = Password;
		}

		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribUser";
			// The generated user ID is flagged FKEY, while ObjectID is the PKEY.
			AddAttrib(new CDbAttrib("AttribUserID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Account", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Authentication", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Password", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("FirstName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MiddleName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LastName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("EmployeeNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("UserRoleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Encrypt", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

	/// <summary>
	/// Links an object ID to a UserRightTypeID, one right per row, with its own generated ID
	/// flagged FKEY and ObjectID as PKEY.
	/// </summary>
	public class CAttribUserRight : CDbTable
	{
		public Guid AttribUserRightID { get { return GetAttrib("AttribUserRightID").Guid; } set { GetAttrib("AttribUserRightID").Guid = value; } }
		public Guid ObjectID		{ get { return GetAttrib("ObjectID").Guid; }			set { GetAttrib("ObjectID").Guid = value; } }
		public Guid UserRightTypeID	{ get { return GetAttrib("UserRightTypeID").Guid; }	set { GetAttrib("UserRightTypeID").Guid = value; } }

		public CAttribUserRight(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) {}
		/// <summary>
		/// Sets only AttribUserRightID; ObjectID and UserRightTypeID stay at their defaults.
		/// </summary>
		public CAttribUserRight(CDatabase Database, Guid AttribUserRightID) : base(Database) { GetAttrib("AttribUserRightID").Guid = AttribUserRightID; }
        /// <summary>
        /// Gives the new row a fresh ID and stores the object and right type; there is no Revision
        /// column in this table.
        /// </summary>
        public CAttribUserRight(CDatabase Database, Guid ObjectID, Guid UserRightTypeID) : base(Database) 
        { 
			GetAttrib("AttribUserRightID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid  = ObjectID;
			GetAttrib("UserRightTypeID").Guid = UserRightTypeID;
        }
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribUserRight";
			AddAttrib(new CDbAttrib("AttribUserRightID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("UserRightTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
		}
	}

	public class CAttribUserRightSet : CDbSet
	{
		public CAttribUserRight this[int nIndex] { get { return (CAttribUserRight)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex) 
		{
			// A new CAttribUserRight is created per call over row nIndex of the loaded table, so
			// changes to one wrapper reach the same DataRow as any other.
			CAttribUserRight obj = new CAttribUserRight(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribUserRightSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		public CAttribUserRightSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		/// <summary>
		/// For nCount 3 the text becomes "SELECT TOP 3 * FROM tabAttribUserRight".
		/// </summary>
		internal CAttribUserRightSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		internal CAttribUserRightSet(CDatabase Database, IDbCommand cmd): base(Database) { this.objSelectCommand = cmd; }

		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribUserRight";
		}
	}

	public class CAttribUserSet : CDbSet
	{
		public CAttribUser this[int nIndex] { get { return (CAttribUser)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex) 
		{
			// The wrapper is built over the stored row, so Password on it is still decoded
			// according to that row's Encrypt bit.
			CAttribUser obj = new CAttribUser(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribUserSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		public CAttribUserSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		internal CAttribUserSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		/// <summary>
		/// Uses the caller's command object as is; CommandText is not set on this path.
		/// </summary>
		internal CAttribUserSet(CDatabase Database, IDbCommand cmd): base(Database) { this.objSelectCommand = cmd; }

		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribUser";
		}
	}
}
