/*
 * Maps one row of tabAttribFileExportElementDataGeneral onto typed properties: general
 * element-data export settings for an owning object. Each property reads and writes its column
 * through GetAttrib by name. Init declares the five columns, and the creating constructor fills
 * each of them with a fixed default. GetCopyObjectsAttribute names the two setting columns,
 * leaving out the keys and Revision.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
    using System;
    using System.Data;
    using System.Data.SqlTypes;

    using Dormebex.Talrinix.Logistics.DbTools;

    public class CAttribFileExportElementDataGeneral : CDbTable {
        #region Properties
        public Guid AttribFileExportElementDataGeneralID
        {
            get { return GetAttrib("AttribFileExportElementDataGeneralID").Guid; }
            set { GetAttrib("AttribFileExportElementDataGeneralID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

		public int ElementName { 
			get { return GetAttrib("ElementName").Int; }
			set { GetAttrib("ElementName").Int = value; }
		}

		public bool WriteCoordinates { 
			get { return GetAttrib("WriteCoordinates").Bit; }
			set { GetAttrib("WriteCoordinates").Bit = value; }
		}

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }
        #endregion

        public CAttribFileExportElementDataGeneral() : base()
        {
            
        }

        #region Constructors
        public CAttribFileExportElementDataGeneral(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row,bPopulate)
        {
        }
        /// <summary>
        /// Sets every column: a new key from Guid.NewGuid, the given owner, ElementName 0,
        /// WriteCoordinates true and Revision 0.
        /// </summary>
        public CAttribFileExportElementDataGeneral(CDatabase Database, Guid ObjectID) : base(Database)
        {
			GetAttrib("AttribFileExportElementDataGeneralID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid=ObjectID;
			GetAttrib("ElementName").Int=0;
			GetAttrib("WriteCoordinates").Bit = true;
			GetAttrib("Revision").Int=0;
		}
		#endregion

		#region Init

		protected override void Init() {
			base.Init();

			this.TableName="tabAttribFileExportElementDataGeneral";

			// The names registered here are the ones the properties and GetCopyObjectsAttribute
			// refer to, so renaming one means changing all of them.
			AddAttrib(new CDbAttrib("AttribFileExportElementDataGeneralID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ElementName", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("WriteCoordinates", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion

        /// <summary>
        /// Returns a new array on each call, holding ElementName and WriteCoordinates and leaving
        /// out both IDs and Revision. A new setting column must be added here to appear in the
        /// list.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[] { "ElementName", "WriteCoordinates" };
        }
    }
}
