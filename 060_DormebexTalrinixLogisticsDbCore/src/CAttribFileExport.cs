/*
 * Maps one row of tabAttribFileExport, the file export settings for an owning object, onto
 * properties that check values before storing them. FileType accepts only four codes and throws on
 * anything else. DriverType, PageNumber and NCOrigin store a database null for values outside
 * their range. String settings go through SetStringAttib, which turns null or empty text into a
 * null column. The creating constructor sets the file type first and then fills the one extra
 * column that type needs.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlTypes;

    using Dormebex.Talrinix.Logistics.DbTools;

    public class CAttribFileExport : CDbTable {
        #region Properties

        public Guid AttribFileExportID {
			get { return GetAttrib("AttribFileExportID").Guid; }
			set { GetAttrib("AttribFileExportID").Guid = value; }
		}

		public Guid ObjectID { 
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

        /// <summary>
        /// Only 6, 16, 33 and 64 are stored; any other value throws InvalidEnumArgumentException.
        /// The setter is private, so code outside this class cannot assign the type.
        /// </summary>
        public int FileType
        {
            get
            {
                return GetAttrib("FileType").Int;
            }
            private set
            {
                switch (value)
                {
                    case 6:
                    case 16:
                    case 33:
                    case 64:
                        GetAttrib("FileType").Int = value;
                        break;
                    default:
                        throw new InvalidEnumArgumentException("The type of exported files must be specified!");
                }
                    
            }
        }

        public int DriverType
        {
            get
            {
                // A null column reads as -1 instead of going through the Int accessor, so -1
                // stands for no driver.
                if (GetAttrib("DriverType").IsNull)
                    return -1;
                else
                    return GetAttrib("DriverType").Int;
            }
            set
            {
                // Codes 0 to 6 are stored, and any other value, -1 included, clears the column.
                // Example: setting 9 stores DBNull, and the getter then returns -1.
                switch (value)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        GetAttrib("DriverType").Int = value;
                        break;
                    default:
                        GetAttrib("DriverType").Value = DBNull.Value;
                        break;
                }
            }
        }

        public string Path
        {
            get
            {
                return GetAttrib("Path").String;
            }
            set
            {
                SetStringAttib("Path", value);
            }
        }

        public string Subfolder
        {
            get
            {
                return GetAttrib("Subfolder").String;
            }
            set
            {
                SetStringAttib("Subfolder", value);
            }
        }

        public string Pattern
        {
            get
            {
                return GetAttrib("Pattern").String;
            }
            set
            {
                SetStringAttib("Pattern", value);
            }
        }

        public string FileDelete
        {
            get
            {
                return GetAttrib("FileDelete").String;
            }
            set
            {
                SetStringAttib("FileDelete", value);
            }
        }

        public int PageNumber
        {
            get
            {
                return GetAttrib("PageNumber").Int;
            }
            set
            {
                // Zero and positive values are stored, and a negative value clears the column to
                // DBNull.
                if (value >= 0)
                {
                    GetAttrib("PageNumber").Int = value;
                }
                else 
                {
                    GetAttrib("PageNumber").Value = DBNull.Value;
                }
            }
        }

        public bool NCNewCalculation
        {
            get
            {
                return GetAttrib("NCNewCalculation").Bit;
            }
            set
            {
                GetAttrib("NCNewCalculation").Bit = value;
            }
        }

        public int NCOrigin
        {
            get
            {
                return GetAttrib("NCOrigin").Int;
            }
            set
            {
                // Only 0 and 1 are kept; for example, 2 clears the column to DBNull.
                switch (value)
                {
                    case 0:
                    case 1:
                        GetAttrib("NCOrigin").Int = value;
                        break;
                    default:
                        GetAttrib("NCOrigin").Value = DBNull.Value;
                        break;
                }
            }
        }

        public string NCContractTitle
        {
            get 
            {
                return GetAttrib("NCContractTitle").String;
            }
            set
            {
                SetStringAttib("NCContractTitle", value);
            }
        }

        #endregion

        public CAttribFileExport() : base()
        {
        }

        #region Constructors

        public CAttribFileExport(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// The type code must be 6, 16, 33 or 64, and the key is new from Guid.NewGuid.
        /// </summary>
        public CAttribFileExport(CDatabase Database, Guid ObjectID, int type)
            : base(Database)
        {
			GetAttrib("AttribFileExportID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid=ObjectID;
			// FileType is assigned first, so its setter rejects an unsupported code before any
			// defaults are chosen.
			this.FileType = type;
            switch (type)
            {
                // Type 6 gets driver 3 and type 33 gets page 0. Types 16 and 64 leave those
                // columns untouched.
                case 6:
                    DriverType = 3;
                    break;
                case 33:
                    PageNumber = 0;
                    break;
                case 16:
                case 64:
                    break;
                default:
                    throw new InvalidEnumArgumentException("New type of file export?");
            }
		}

		#endregion

		#region Init

        protected override void Init()
        {
			base.Init();

			this.TableName="tabAttribFileExport";

			// Twelve columns are registered. Each name string here must match the one its property
			// passes to GetAttrib.
			AddAttrib(new CDbAttrib("AttribFileExportID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("FileType", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DriverType", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Path", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Subfolder", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Pattern", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("FileDelete", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PageNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NCNewCalculation", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NCOrigin", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NCContractTitle", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
		}
		#endregion

        /// <summary>
        /// Null and empty text both become a null column value, so an empty string is never stored;
        /// other text is written as is. Every string property of this class sets its value through
        /// here.
        /// </summary>
        private void SetStringAttib(string attribName, string value) {
            if (string.IsNullOrEmpty(value))
            {
                GetAttrib(attribName).Value = null;
            }
            else 
            {
                GetAttrib(attribName).String = value;
            }
        }
    }
}
