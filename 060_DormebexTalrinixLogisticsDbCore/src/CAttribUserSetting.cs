/*
 * Wraps one row of tabAttribUserSetting, which stores a string setting for an object, a module, a
 * user, a category, a value key and a value name, together with a small integer and a default
 * flag. Those six columns are flagged PKEY and are the same ones that TableSelectColumns and
 * TableSelectObjects return, while the generated AttribUserSettingID is flagged FKEY. The full
 * constructor fills every column except Revision, the ID-only constructor sets just the
 * identifier, and the DataRow constructor keeps the loaded values.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Class <c>CAttribUserSetting</c>.
	/// </summary>
    public class CAttribUserSetting : CDbTable
    {
        //--------------------------------------------------------
        #region Properties

        public Guid AttribUserSettingID
        {
            get { return GetAttrib("AttribUserSettingID").Guid; }
            set { GetAttrib("AttribUserSettingID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public string Module
        {
            get { return GetAttrib("Module").String; }
            set { GetAttrib("Module").String = value; }
        }

        public Guid UserID
        {
            get { return GetAttrib("UserID").Guid; }
            set { GetAttrib("UserID").Guid = value; }
        }

        public string Category
        {
            get { return GetAttrib("Category").String; }
            set { GetAttrib("Category").String = value; }
        }

		public bool IsDefault
		{
			get { return GetAttrib("IsDefault").Bit; }
			set { GetAttrib("IsDefault").Bit = value; }
		}

        public string ValueKey
        {
            get { return GetAttrib("ValueKey").String; }
            set { GetAttrib("ValueKey").String = value; }
        }

        public string ValueName
        {
            get { return GetAttrib("ValueName").String; }
            set { GetAttrib("ValueName").String = value; }
        }

        public string Value
        {
            get { return GetAttrib("Value").String; }
            set { GetAttrib("Value").String = value; }
        }

        public short DataSmallInt
        {
            get { return GetAttrib("DataSmallInt").Short; }
            set { GetAttrib("DataSmallInt").Short = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        #endregion
        //--------------------------------------------------------
        #region Constructors
		public CAttribUserSetting() : base()
		{
		}

        public CAttribUserSetting(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

		/// <summary>
		/// Constructor.  Using this constructor will create a read/write object.
		/// </summary>
		/// <param name="Database">Database connection object</param>
		public CAttribUserSetting(CDatabase Database, Guid AttribUserSettingID)
			: base(Database)
		{
			// Only the identifier is assigned here, and no other column is set by this
			// constructor.
			GetAttrib("AttribUserSettingID").Guid = AttribUserSettingID;
		}

		/// <summary>
		/// Constructor.  Using this constructor will create a read/write object.
		/// </summary>
		/// <param name="Database">Database connection object</param>
		public CAttribUserSetting(CDatabase Database, Guid ObjectID, string Module, Guid UserID, string Category, string ValueKey, string ValueName, string Value, bool IsDefault, short DataSmallInt)
			: base(Database)
		{
			// A new identifier is generated on every call, so it differs even when all other
			// arguments are identical.
			GetAttrib("AttribUserSettingID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("Module").String = Module;
			GetAttrib("UserID").Guid = UserID;
			GetAttrib("Category").String = Category;
			GetAttrib("IsDefault").Bit = IsDefault;
			GetAttrib("ValueKey").String = ValueKey;
			GetAttrib("ValueName").String = ValueName;
			GetAttrib("Value").String = Value;
			// Revision is not among the arguments and is not assigned here.
			GetAttrib("DataSmallInt").Short = DataSmallInt;
		}
		
		/// <summary>
		/// Initialize the default values for new objects
		/// </summary>
		protected override void Init()
		{
			base.Init();
			// Table name in database
			TableName = "tabAttribUserSetting";			
			
			AddAttrib(new CDbAttrib("AttribUserSettingID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			// Module, Category, ValueKey and ValueName are NVarChar key columns, so a setting's
			// key depends on their exact text as well as on the two Guids.
			AddAttrib(new CDbAttrib("Module", SqlDbType.NVarChar, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("UserID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Category", SqlDbType.NVarChar, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("IsDefault", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ValueKey", SqlDbType.NVarChar, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ValueName", SqlDbType.NVarChar, CDbAttrib.PKEY, false));
			// Value, IsDefault and DataSmallInt are plain attributes and form no part of the key.
			AddAttrib(new CDbAttrib("Value", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DataSmallInt", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}

		/// <summary>
		/// Get the objects for the unique identifiers
		/// </summary>
		/// <returns></returns>
		public override object[] TableSelectObjects()
		{
            // The order must match TableSelectColumns item for item: ObjectID is at position 0 in
            // both arrays and ValueName at position 5. Reordering one array without the other
            // pairs a value with the wrong column. Each entry is the attribute's Value, returned
            // as object.
            return new object[] { GetAttrib("ObjectID").Value,
                                    GetAttrib("Module").Value, 
                                    GetAttrib("UserID").Value, 
                                    GetAttrib("Category").Value, 
                                    GetAttrib("ValueKey").Value,
                                    GetAttrib("ValueName").Value};
		}

		/// <summary>
		/// Get the unique column names for the object
		/// </summary>
		/// <returns></returns>
		public override string[] TableSelectColumns()
		{
			// These are the same six names flagged PKEY in Init, so AttribUserSettingID,
			// IsDefault, Value, DataSmallInt and Revision are left out.
			return new string[] {"ObjectID", "Module", "UserID", "Category", "ValueKey", "ValueName" };
		}

		#endregion
	}
}
