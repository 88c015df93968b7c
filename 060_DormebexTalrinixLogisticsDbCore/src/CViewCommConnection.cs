/*
 * Wraps one read-only row of viewCommConnection and links it to a CAttribCommConnection record
 * obtained through Database. Values reach the object either through the DataRow constructor or
 * through the value constructor. ConnectionValid is an in-memory flag, not a column.
 * AttribCommConnection fetches or creates the record once and caches it, and on later reads copies
 * this row's values onto it. Its setter copies a record's values back into this row.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CViewCommConnection : CDbTable
    {
        #region memebers
        /// <summary>
        /// A plain field that Init does not register, so it is neither read from the row nor set by
        /// either constructor. It only moves through ConnectionValid and AttribCommConnection.
        /// </summary>
        private bool m_ConnectionValid;
        public bool ConnectionValid
        {
            get { return m_ConnectionValid; }
            set
            {
                m_ConnectionValid = value;
            }
        }
        public bool b_IsNewObject;
        /// <summary>
        /// Cache behind AttribCommConnection. It is null until the getter first runs, and the
        /// setter never replaces it.
        /// </summary>
        private CAttribCommConnection attribCommConnection;
        #endregion

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid CommObjectID
        {
            get { return GetAttrib("CommObjectID").Guid; }
            set { GetAttrib("CommObjectID").Guid = value; }
        }

        public Guid CommunicationAppID
        {
            get { return GetAttrib("CommunicationAppID").Guid; }
            set { GetAttrib("CommunicationAppID").Guid = value; }
        }

        public Int32 StatusInputFrom
        {
            get { return GetAttrib("StatusInputFrom").Int; }
            set { GetAttrib("StatusInputFrom").Int = value; }
        }

        public Int32 StatusInputTo
        {
            get { return GetAttrib("StatusInputTo").Int; }
            set { GetAttrib("StatusInputTo").Int = value; }
        }

        public Int32 StatusExport
        {
            get { return GetAttrib("StatusExport").Int; }
            set { GetAttrib("StatusExport").Int = value; }
        }

        public Boolean Import
        {
            get { return GetAttrib("Import").Bit; }
            set { GetAttrib("Import").Bit = value; }
        }

        public Boolean Export
        {
            get { return GetAttrib("Export").Bit; }
            set { GetAttrib("Export").Bit = value; }
        }


        internal CViewCommConnection(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate) { }

        /// <summary>
        /// Copies each argument into its attribute, so the object can exist without a DataRow.
        /// </summary>
        internal CViewCommConnection(CDatabase Database, Guid objectID, Guid commObjectID, Guid communicationAppID, Int32 from, Int32 to, Int32 exp, bool import, bool export)
            : base(Database)
        {

            GetAttrib("ObjectID").Guid = objectID;
            GetAttrib("CommObjectID").Guid = commObjectID;
            GetAttrib("CommunicationAppID").Guid = communicationAppID;
            GetAttrib("StatusInputFrom").Int = from;
            GetAttrib("StatusInputTo").Int = to;
            GetAttrib("StatusExport").Int = exp;
            GetAttrib("Import").Bit = import;
            GetAttrib("Export").Bit = export;
        }


        /// <summary>
        /// Saving is refused with NotSupportedException, even after AttribCommConnection's setter
        /// has changed values.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }


        protected override void Init()
        {
            base.Init();		
            TableName = "viewCommConnection";		
            // ObjectID is registered as the primary key and CommObjectID as a foreign key; the
            // other six are plain attributes.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("CommObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("CommunicationAppID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StatusInputFrom", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StatusInputTo", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StatusExport", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Import", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Export", SqlDbType.Bit, CDbAttrib.ATTRIB, false));

        }

        public CAttribCommConnection AttribCommConnection
        {
            get
            {
                // On the first read, Database is asked for the record with this ObjectID, and a
                // new one is built from this row's values only if none comes back. A found record
                // keeps its own values, apart from ConnectionValid.
                if (attribCommConnection == null)
                {
                    attribCommConnection = Database.GetAttribCommConnection(ObjectID);
                    if (attribCommConnection == null)
                    {
                        attribCommConnection = new CAttribCommConnection(Database, ObjectID, CommunicationAppID, StatusInputFrom, StatusInputTo, StatusExport, Import, Export);
                    }
                    attribCommConnection.ConnectionValid = m_ConnectionValid;
                }
                else
                {
                    // On later reads, the cached record is overwritten with this row's current
                    // values, so edits made through this object's properties appear there.
                    // ObjectID is not copied.
                    attribCommConnection.CommunicationAppID = CommunicationAppID;
                    attribCommConnection.StatusInputFrom = StatusInputFrom;
                    attribCommConnection.StatusInputTo = StatusInputTo;
                    attribCommConnection.StatusExport = StatusExport;
                    attribCommConnection.Import = Import;
                    attribCommConnection.Export = Export;
                    attribCommConnection.ConnectionValid = m_ConnectionValid;
                }
                return attribCommConnection;
            }
            set
            {
                // A null value is ignored. Otherwise the six attributes and the flag are taken
                // from value, while ObjectID, CommObjectID and the cache stay as they were. The
                // next get then copies these values onto the cached record, which may be a
                // different object from value.
                if (value != null)
                {
                    CommunicationAppID = value.CommunicationAppID;
                    StatusInputFrom = value.StatusInputFrom;
                    StatusInputTo = value.StatusInputTo;
                    StatusExport = value.StatusExport;
                    Import = value.Import;
                    Export = value.Export;
                    m_ConnectionValid = value.ConnectionValid;
                }
            }
        }
    }

}
