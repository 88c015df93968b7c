/*
 * Maps one row of tabAttribExtraFiles onto typed properties; the row ties a code name and a 64-bit
 * FileAddition value to an owning ObjectID. Init declares the five columns, and each property
 * reads or writes its column through GetAttrib by name. The loading constructor wraps an existing
 * DataRow, while the four-argument one fills a new row.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
	using System;
	using System.Data;
	using System.Data.SqlTypes;

	#region CAttribExtraFiles

	public class CAttribExtraFiles : CDbTable {
		#region Properties

		public Guid AttribExtraFilesID {
			get { return GetAttrib("AttribExtraFilesID").Guid; }
			set { GetAttrib("AttribExtraFilesID").Guid = value; }
		}

		public Guid ObjectID { 
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public long FileAddition { 
			get { return GetAttrib("FileAddition").Long; }
			set { GetAttrib("FileAddition").Long = value; }
		}

		public string CodeName { 
			get { return GetAttrib("CodeName").String; }
			set { GetAttrib("CodeName").String = value; }
		}

		public int Revision { 
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		#endregion

        public CAttribExtraFiles() :base()
        {
            
        }

        #region Constructors
        public CAttribExtraFiles(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
		}

        /// <summary>
        /// Assigns through the public properties, so each value lands in the column registered
        /// under the same name in Init. The new key comes from Guid.NewGuid, and Revision is left
        /// as it is.
        /// </summary>
        public CAttribExtraFiles(CDatabase Database, Guid objectID, long fileAddition, string codeName)
            : base(Database)
        {
			this.AttribExtraFilesID = Guid.NewGuid();
			this.ObjectID = objectID;
			this.FileAddition = fileAddition;
			this.CodeName = codeName;
		}
		#endregion

		#region Init

		protected override void Init() {
			base.Init();

			this.TableName="tabAttribExtraFiles";

            AddAttrib(new CDbAttrib("AttribExtraFilesID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			// BigInt matches the long type of the FileAddition property, so values beyond the int
			// range fit.
			AddAttrib(new CDbAttrib("FileAddition", SqlDbType.BigInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CodeName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion
	}
	#endregion
}
