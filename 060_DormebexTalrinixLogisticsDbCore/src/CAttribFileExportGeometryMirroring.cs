/*
 * Maps rows of tabAttribFileExportGeometryMirroring, where each row holds mirroring flags, a
 * DataStructures number and an offset width for one ObjectID and one element type number. The row
 * class registers its columns in Init and seeds a new row in its constructor. It then lets
 * DefaultValues overwrite DataStructures for certain types. TableSelectObjects and
 * TableSelectColumns pair ObjectID with ElementTypeNr. The set class loads rows by SQL, writes
 * them back in Update and can return the row for a given element type.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribFileExportGeometryMirroring : CDbTable
    {
        #region Properties
        public Guid AttribFileExportGeometryMirroringID
        {
            get { return GetAttrib("AttribFileExportGeometryMirroringID").Guid; }
            set { GetAttrib("AttribFileExportGeometryMirroringID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        /// <summary>
        /// ElementTypeNr carries the PKEY flag alongside ObjectID, and the two columns are the pair
        /// that TableSelectColumns returns.
        /// </summary>
        public int ElementTypeNr
        {
            get { return GetAttrib("ElementTypeNr").Int; }
            set { GetAttrib("ElementTypeNr").Int = value; }
        }
        public int DataStructures
        {
            get { return GetAttrib("DataStructures").Int; }
            set { GetAttrib("DataStructures").Int = value; }
        }
        public bool ValidForLeafOrShift
        {
            get { return GetAttrib("ValidForLeafOrShift").Bit; }
            set { GetAttrib("ValidForLeafOrShift").Bit = value; }
        }
        public bool MirroringX1
        {
            get { return GetAttrib("MirroringX1").Bit; }
            set { GetAttrib("MirroringX1").Bit = value; }
        }
        public bool MirroringX2
        {
            get { return GetAttrib("MirroringX2").Bit; }
            set { GetAttrib("MirroringX2").Bit = value; }
        }
        public bool MirroringY1
        {
            get { return GetAttrib("MirroringY1").Bit; }
            set { GetAttrib("MirroringY1").Bit = value; }
        }
        public bool MirroringY2
        {
            get { return GetAttrib("MirroringY2").Bit; }
            set { GetAttrib("MirroringY2").Bit = value; }
        }
        public double PalletWidthForOffset
        {
            get { return GetAttrib("PalletWidthForOffset").Double; }
            set { GetAttrib("PalletWidthForOffset").Double = value; }
        }

        #endregion

        #region Construtctors / Destructors
        public CAttribFileExportGeometryMirroring()
            : base()
        {
        }
        public CAttribFileExportGeometryMirroring(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {

        }
        /// <summary>
        /// Negative type values are clamped to -1 for ElementTypeNr: type 3 stores 3, and type -7
        /// stores -1. Every other setting is cleared to 0 or false before DefaultValues runs, so
        /// DefaultValues only has to set values that differ from these.
        /// </summary>
        public CAttribFileExportGeometryMirroring(CDatabase Database, Guid ObjectID, int type)
            : base(Database)
        {
            GetAttrib("AttribFileExportGeometryMirroringID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            if (type > -1)
                GetAttrib("ElementTypeNr").Int = type;
            else
                GetAttrib("ElementTypeNr").Int = -1;
            GetAttrib("DataStructures").Int = 0;
            GetAttrib("ValidForLeafOrShift").Bit = false;
            GetAttrib("MirroringX1").Bit = false;
            GetAttrib("MirroringX2").Bit = false;
            GetAttrib("MirroringY1").Bit = false;
            GetAttrib("MirroringY2").Bit = false;
            GetAttrib("PalletWidthForOffset").Double = 0;
            // Receives the unclamped type. A negative value still falls into the default branch,
            // so clamping does not change the outcome.
            DefaultValues(type);

        }
        /// <summary>
        /// Types 4 and 6 set DataStructures to 3. Type 5 and every other value change nothing, so a
        /// new row of type 5 keeps the 0 set in the constructor. On a loaded row, only types 4 and
        /// 6 overwrite DataStructures.
        /// </summary>
        public void DefaultValues(int type)
        {
            switch (type)
            {
                case 4:
                case 6:
                    DataStructures = 3;
                    break;
                case 5:
                    break;
                default:
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Unlike the fixtures and lattice girder tables, this table registers no Revision column.
        /// ElementTypeNr is the second PKEY column.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribFileExportGeometryMirroring";
            AddAttrib(new CDbAttrib("AttribFileExportGeometryMirroringID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ElementTypeNr", SqlDbType.Int, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("DataStructures", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ValidForLeafOrShift", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MirroringX1", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MirroringX2", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MirroringY1", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MirroringY2", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PalletWidthForOffset", SqlDbType.Float, CDbAttrib.ATTRIB, false));
        }
        #region CopyAttributes
        /// <summary>
        /// Builds a new array on each call. Unlike the sibling copy lists, it includes
        /// ElementTypeNr, one of the two PKEY columns, and leaves out only the ID and ObjectID.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[]{ "ElementTypeNr",
                                 "DataStructures",
                                 "ValidForLeafOrShift",
                                 "MirroringX1",
                                 "MirroringX2",
                                 "MirroringY1",
                                 "MirroringY2",
                                 "PalletWidthForOffset"
            };

        }

        /// <summary>
        /// Both arrays list ObjectID first and ElementTypeNr second. Keep the values here and the
        /// names in TableSelectColumns in the same order.
        /// </summary>
        public override object[] TableSelectObjects()
        {
            return new object[] { GetAttrib("ObjectID").Value, GetAttrib("ElementTypeNr").Value };
        }

        public override string[] TableSelectColumns()
        {
            return new string[] { "ObjectID", "ElementTypeNr" };
        }

        #endregion
    }
    public class CAttribFileExportGeometryMirroringSet : CDbSet
    {
        #region Properties
        /// <summary>
        /// Each read builds a new object from the same DataRow through GetObject, so hold the
        /// result in a local when you reuse it.
        /// </summary>
        public new CAttribFileExportGeometryMirroring this[int nIndex]
        {
            get
            {
                return (CAttribFileExportGeometryMirroring)GetObject(nIndex);
            }
        }
        #endregion

        #region Contructors
        internal override CDbTable GetObject(int nIndex)
        {
            CAttribFileExportGeometryMirroring pro = new CAttribFileExportGeometryMirroring(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return pro;
        }
        internal CAttribFileExportGeometryMirroringSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }
        public CAttribFileExportGeometryMirroringSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribFileExportGeometryMirroringSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For example, nCount 20 gives "SELECT TOP 20 * FROM
            // tabAttribFileExportGeometryMirroring". TableName must already be set when this body
            // runs.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }
        internal CAttribFileExportGeometryMirroringSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribFileExportGeometryMirroring";
        }
        #endregion

        #region Methods

        /// <summary>
        /// New rows, and every row when IsNewTable is true, take the IsPopulated = false path. The
        /// rest are all marked changed, then each runs its own Update before the DataSet accepts
        /// changes.
        /// </summary>
        public void Update(bool IsNewTable)
        {
            for (int i = 0; i < Count; i++)
            {
                CAttribFileExportGeometryMirroring obj = this[i];
                if (IsNewTable || GetDataRow(obj).RowState == DataRowState.Added)
                    obj.IsPopulated = false;
                else
                    obj.SetChangedStatus(true);
                obj.Update();
            }
            DataSet.AcceptChanges();
        }

        /// <summary>
        /// Reads the Name column of the first row in the first table that has this ObjectID. First
        /// throws InvalidOperationException when no row matches.
        /// </summary>
        public string GetName(Guid objectID)
        {
            return (from row in DataSet.Tables[0].Rows.Cast<DataRow>()
                    where row.Field<Guid>("ObjectID") == objectID
                    select CDbTools.GetSafeStringEmpty(row["Name"])).First();
        }

        /// <summary>
        /// Returns a new object for the first row in the first table whose ElementTypeNr equals
        /// elementType, or null when none matches. ObjectID is not checked. If the set holds rows
        /// of several objects, the first row of that type wins whatever object it belongs to.
        /// </summary>
        public CAttribFileExportGeometryMirroring GetGeometryMirroringOf(int elementType)
        {
            DataRow row = (from tables in DataSet.Tables[0].Rows.Cast<DataRow>()
                           where tables.Field<int>("ElementTypeNr") == elementType
                           select tables).FirstOrDefault();
            if (row == null) return null;
            return new CAttribFileExportGeometryMirroring(Database, row, true);
        }


        #endregion
    }
}
