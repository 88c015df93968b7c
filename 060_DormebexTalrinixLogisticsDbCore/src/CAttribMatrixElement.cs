/*
 * Maps one row of tabAttribMatrixElement to typed properties and keeps the binary Matrix column
 * behind a cached CMatrix. The cache is built lazily on the first Matrix read or rebuilt when the
 * row is populated, and handlers on BeginInsert and BeginUpdate copy any changed cache bytes back
 * to the column. Source and StopPosition are enums stored in SmallInt and Int columns, with
 * StopPosition kept in the column named Position.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribMatrixElement : CDbTable
    {
        /// <summary>
        /// Values 0 to 3 go through the SmallInt Source column; a value outside them still casts
        /// and round-trips.
        /// </summary>
        public enum eMatrixElementSource : int
        {
            eUnknown = 0,
            eCaster = 1,
            eStack = 2,
            eProductionFacility = 3
        }

        /// <summary>
        /// Cached matrix used by the Matrix property, SaveMatrix and OnEndPopulate; null until the
        /// first read or populate.
        /// </summary>
        private CMatrix dbMatrix;

        public Guid AttribMatrixElementID
        {
            get { return GetAttrib("AttribMatrixElementID").Guid; }
            set { GetAttrib("AttribMatrixElementID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public short LayerNr
        {
            get { return GetAttrib("LayerNr").Short; }
            set { GetAttrib("LayerNr").Short = value; }
        }

        public CMatrix Matrix
        {
            get
            {
                // Built once from the column bytes and then reused, so changes made on the
                // returned object live in the cache until SaveMatrix writes them.
                if (dbMatrix == null)
                    dbMatrix = new CMatrix((byte[])(GetAttrib("Matrix").Binary));
                return dbMatrix;
            }
            // The passed object is not kept: only its BinData goes to the column, and an existing
            // cache takes the same BinData so a later save does not overwrite the new value with
            // old bytes.
            set
            {
                if (value == null)
                {
                    GetAttrib("Matrix").Binary = null;
                    if (dbMatrix != null) dbMatrix.BinData = null;
                }
                else
                {
                    GetAttrib("Matrix").Binary = value.BinData;
                    if (dbMatrix != null) dbMatrix.BinData = value.BinData;
                }
            }
        }

        public DateTime Date
        {
            get { return GetAttrib("Date").DateTime; }
            set { GetAttrib("Date").DateTime = value; }
        }

        public eMatrixElementSource Source
        {
            get { return (eMatrixElementSource)GetAttrib("Source").Short; }
            set { GetAttrib("Source").Short = (short)value; }
        }

        /// <summary>
        /// Reads and writes the Position column, not one named StopPosition.
        /// </summary>
        public eStopPosition StopPosition
        {
            get { return (eStopPosition)GetAttrib("Position").Int; }
            set { GetAttrib("Position").Int = (int)value; }
        }

        public int StackLayer
        {
            get { return GetAttrib("StackLayer").Int; }
            set { GetAttrib("StackLayer").Int = value; }
        }

        public int Alignment
        {
            get { return GetAttrib("Alignment").Int; }
            set { GetAttrib("Alignment").Int = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        public CAttribMatrixElement()
        {
        }

        public CAttribMatrixElement(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CAttribMatrixElement(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribMatrixElementID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;

            // New elements start on layer 1 with Source 0 (eUnknown) and Position 0; Date,
            // StackLayer and Revision are left unset.
            GetAttrib("LayerNr").Short = 1;
            GetAttrib("Source").Short = 0;
            GetAttrib("Position").Int = 0;
            GetAttrib("Alignment").Int = 0x49;
        }

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribMatrixElement";

            // These hooks tie the cache to the row's life cycle: without them, edits on the cached
            // CMatrix would never reach the Matrix column.
            BeginInsert += new CDbConnection.DbOperation(OnBeginInsert);
            BeginUpdate += new CDbConnection.DbOperation(OnBeginUpdate);
            EndPopulate += new CDbConnection.DbOperation(OnEndPopulate);
            AddAttrib(new CDbAttrib("AttribMatrixElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("LayerNr", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Matrix", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Date", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Source", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Position", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StackLayer", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Alignment", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        private void OnBeginInsert()
        {
            SaveMatrix();
        }

        private void OnBeginUpdate()
        {
            SaveMatrix();
        }

        private void SaveMatrix()
        {
            byte[] abyMatrixData;
            // With no cache, the column already holds the current data and is left as it is.
            if (dbMatrix == null)
                return;
            abyMatrixData = dbMatrix.BinData;

            // Writing only on a difference leaves the column untouched when the cached bytes are
            // unchanged.
            if (!CMatrix.Equals(abyMatrixData, GetAttrib("Matrix").Binary))
                GetAttrib("Matrix").Binary = abyMatrixData;
        }

        private void OnEndPopulate()
        {
            byte[] abyMatrixData = GetAttrib("Matrix").Binary;
            // Rebuilding after each populate drops any cache from before the reload, so stale
            // bytes are not saved back; a null column leaves the cache null.
            dbMatrix = (abyMatrixData != null) ? new CMatrix(abyMatrixData) : null;
        }
    }
}
