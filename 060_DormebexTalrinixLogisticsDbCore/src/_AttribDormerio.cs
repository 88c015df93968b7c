/*
 * Holds one object's Dormerio link in tabAttribDormerio: numeric and GUID identifiers, text,
 * export date, a precast data reference, fill status and export state. Several setters store null
 * in place of a sentinel: an empty GUID, a false flag, or a fill status outside three accepted
 * values. The fill status getter turns that null back into -1. Every constructor that takes an
 * objectID starts by generating AttribDormerioID and setting ObjectID, then layers further fields
 * on top. CAttribDormerioSet queries the table and wraps loaded rows as records.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribDormerio : CDbTable
    {
        public System.Guid AttribDormerioID { get { return GetAttrib("AttribDormerioID").Guid; } set { GetAttrib("AttribDormerioID").Guid = value; } }
        public System.Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
        public long Dormerio_ID { get { return GetAttrib("Dormerio_ID").Long; } set { GetAttrib("Dormerio_ID").Long = value; } }
        public System.Guid Dormerio_GUID { get { return GetAttrib("Dormerio_GUID").Guid; } set { GetAttrib("Dormerio_GUID").Guid = value; } }
        public string Dormerio_Text { get { return GetAttrib("Dormerio_Text").String; } set { GetAttrib("Dormerio_Text").String = value; } }
        public DateTime DateOfExport { get { return GetAttrib("DateOfExport").DateTime; } set { GetAttrib("DateOfExport").DateTime = value; } }
        public System.Guid PrecastDataID { get { return GetAttrib("PrecastDataID").Guid; } 
            set 
            {
                // Guid.Empty is written as a null column rather than stored as a GUID, so passing
                // it clears the reference.
                if (value == System.Guid.Empty)
                    GetAttrib("PrecastDataID").Value = null;
                else
                    GetAttrib("PrecastDataID").Guid = value;
            } 
        }
        public DateTime PrecastDataTime { get { return GetAttrib("PrecastDataTime").DateTime; } set { GetAttrib("PrecastDataTime").DateTime = value; } }
        public int ObjectFillStatus
        {
            get
            {
                // A null column reads as -1 instead of going through Int, so callers can test for
                // -1 to see that no status is stored.
                if (GetAttrib("ObjectFillStatus").IsNull)
                    return -1;
                else
                    return GetAttrib("ObjectFillStatus").Int;
            }
            set
            {
               // Only LoadedAsMatrix, LoadedAsMatrixChecked and LoadedOnTrolley are kept. Any
               // other value writes null, and the getter then returns -1 for it.
               switch (value)
               {
                  case (int)nsPrecast.CPcsInfo.FILLSTATUS.LoadedAsMatrix:
                  case (int)nsPrecast.CPcsInfo.FILLSTATUS.LoadedAsMatrixChecked:
                  case (int)nsPrecast.CPcsInfo.FILLSTATUS.LoadedOnTrolley:
                     GetAttrib("ObjectFillStatus").Int = value;
                     break;
                  default:
                     GetAttrib("ObjectFillStatus").Value = null;
                     break;
               }
            }
        }
        public System.Guid ExportToTIM_ID { get { return GetAttrib("ExportToTIM_ID").Guid; }
            set
            {
                // Same rule as PrecastDataID: Guid.Empty clears the column to null.
                if (value == System.Guid.Empty)
                    GetAttrib("ExportToTIM_ID").Value = null;
                else
                    GetAttrib("ExportToTIM_ID").Guid = value;
            }
        }
        public DateTime ExportToTIM_Time { get { return GetAttrib("ExportToTIM_Time").DateTime; } set { GetAttrib("ExportToTIM_Time").DateTime = value; } }
        public int ExportRevision { get { return GetAttrib("ExportRevision").Int; } set { GetAttrib("ExportRevision").Int = value; } }
        public bool ChangesSinceLastExportToTIM 
          { 
            get { return GetAttrib("ChangesSinceLastExportToTIM").Bit; } 
            set 
            { 
                // Only true is written as a bit. False clears the column to null, so this setter
                // never writes a false bit.
                if (value)
                    GetAttrib("ChangesSinceLastExportToTIM").Bit = value;
                else
                    GetAttrib("ChangesSinceLastExportToTIM").Value = null;
            } 
          }
        public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }

        #region Constructors
        public CAttribDormerio() : base() { }

        public CAttribDormerio(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }

        /// <summary>
        /// Base of the chain: every constructor that takes an objectID ends up here, so each new
        /// record gets a fresh AttribDormerioID.
        /// </summary>
        public CAttribDormerio(CDatabase database, Guid objectID)
            : base(database) {
            AttribDormerioID = Guid.NewGuid();
            ObjectID = objectID;
        }

        /// <summary>
        /// Private link that adds Dormerio_GUID. The public constructors reach it either directly
        /// or through the overload that also takes the long ID.
        /// </summary>
        private CAttribDormerio(CDatabase database, Guid objectID, Guid dormerioGuid)
            : this(database, objectID) {
            this.Dormerio_GUID = dormerioGuid;
        }

        /// <summary>
        /// Chains to the four-argument constructor, so Dormerio_ID and Dormerio_GUID are set before
        /// the text and the export date.
        /// </summary>
        public CAttribDormerio(CDatabase database, Guid objectID, long dormerioid, Guid dormerioguid, string dormeriotext, DateTime dateofexport)
            : this(database, objectID, dormerioguid, dormerioid) {
                // Text and date are written after the chain has set both IDs. Unlike the overloads
                // below, this one takes the long ID before the GUID in its parameter list.
                GetAttrib("Dormerio_Text").String = dormeriotext;
                GetAttrib("DateOfExport").DateTime = dateofexport;
        }

        /// <summary>
        /// Assigns through the property setters, so an empty precastDataID becomes null and an
        /// unaccepted objectFillStatus becomes null. The export fields are applied only if the
        /// stored status passes the check below.
        /// </summary>
        public CAttribDormerio(CDatabase database, Guid objectID, Guid dormerioGuid, string fileSet, Guid precastDataID, DateTime precastDataTime, int objectFillStatus, Guid exportToTIM_ID, DateTime exportToTIM_Time, int exportRevision)
            : this(database, objectID, dormerioGuid) {
            Dormerio_Text = fileSet;
            PrecastDataID = precastDataID;
            PrecastDataTime = precastDataTime;
            ObjectFillStatus = objectFillStatus;
            // Compares the value read back through the getter, not the argument, so a status the
            // setter rejected is compared as -1.
            if (ObjectFillStatus != (int)nsPrecast.CPcsInfo.FILLSTATUS.NotLoaded)
            {
                // With an empty export ID, neither ExportToTIM_ID nor ExportToTIM_Time is written,
                // while ExportRevision below is still set.
                if (exportToTIM_ID != System.Guid.Empty)
                {
                    ExportToTIM_ID = exportToTIM_ID;
                    ExportToTIM_Time = exportToTIM_Time;
                }
                ExportRevision = exportRevision;
            }
        }

        /// <summary>
        /// Sets Dormerio_ID after the chain has created the key and stored ObjectID and
        /// Dormerio_GUID.
        /// </summary>
        public CAttribDormerio(CDatabase database, Guid objectID, Guid dormerioGuid, long dormerioID) : this(database, objectID, dormerioGuid)
        {
            Dormerio_ID = dormerioID;
        }

        /// <summary>
        /// Adds the fill status and the changes flag through their setters, so a false flag and an
        /// unaccepted status are both stored as null.
        /// </summary>
        public CAttribDormerio(CDatabase database, Guid objectID, Guid dormerioGuid, long dormerioID, int objectFillStatus, bool changesSinceLastExportToTIM)
            : this(database, objectID, dormerioGuid, dormerioID) {
            ObjectFillStatus = objectFillStatus;
            ChangesSinceLastExportToTIM = changesSinceLastExportToTIM;
        }
        #endregion

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribDormerio";
            AddAttrib(new CDbAttrib("AttribDormerioID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Dormerio_ID", System.Data.SqlDbType.BigInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Dormerio_GUID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Dormerio_Text", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DateOfExport", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PrecastDataID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PrecastDataTime", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ObjectFillStatus", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExportToTIM_ID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExportToTIM_Time", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExportRevision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ChangesSinceLastExportToTIM", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
    public class CAttribDormerioSet : CDbSet
    {
        /// <summary>
        /// Each read builds a new CAttribDormerio from row nIndex of the loaded table.
        /// </summary>
        public CAttribDormerio this[int nIndex] { get { return (CAttribDormerio)GetObject(nIndex); } }

        internal override CDbTable GetObject(int nIndex)
        {
            CAttribDormerio h = new CAttribDormerio(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return h;
        }

        /// <summary>
        /// The SQL text is used unchanged. GetObject still reads the table named TableName from
        /// DataSet.
        /// </summary>
        internal CAttribDormerioSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
        public CAttribDormerioSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
        /// <summary>
        /// For example, nCount 10 gives "SELECT TOP 10 * FROM tabAttribDormerio".
        /// </summary>
        internal CAttribDormerioSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
        /// <summary>
        /// Uses the caller's command in objSelectCommand instead of building CommandText.
        /// </summary>
        internal CAttribDormerioSet(CDatabase Database, IDbCommand cmd) : base(Database) { objSelectCommand = cmd; }   
        protected override void Init()
        {
            base.Init();
            // Must match CAttribDormerio.Init so that the queries and GetObject address the same
            // table the records map.
            TableName = "tabAttribDormerio";
        }
    }
}
