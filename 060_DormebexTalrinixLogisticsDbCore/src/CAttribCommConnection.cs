#if !__MOBILE__
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{

    /// <summary>
    /// for documentation see CAttribScan.cs
    /// </summary>
    public class CAttribCommConnection : CDbTable
    {

        #region Local Attributes
        private bool m_ConnectionValid;

        public bool ConnectionValid
        {
            get
            {
                return m_ConnectionValid;
            }
            set
            {
                m_ConnectionValid = value;
            }
        }

        #endregion

        #region Properties

        public Guid AttribCommConnectionID
        {
            get
            {
                return GetAttrib("AttribCommConnectionID").Guid;
            }
            set
            {
                GetAttrib("AttribCommConnectionID").Guid = value;
            }
        }

        public Guid ObjectID
        {
            get
            {
                return GetAttrib("ObjectID").Guid;
            }
            set
            {
                GetAttrib("ObjectID").Guid = value;
            }
        }

        public Guid CommunicationAppID
        {
            get
            {
                return GetAttrib("CommunicationAppID").Guid;
            }
            set
            {
                GetAttrib("CommunicationAppID").Guid = value;
            }
        }

        public int StatusInputFrom
        {
            get
            {
                return GetAttrib("StatusInputFrom").Int;
            }
            set
            {
                GetAttrib("StatusInputFrom").Int = value;
            }
        }

        public int StatusInputTo
        {
            get
            {
                return GetAttrib("StatusInputTo").Int;
            }
            set
            {
                GetAttrib("StatusInputTo").Int = value;
            }
        }

        public int StatusExport
        {
            get
            {
                return GetAttrib("StatusExport").Int;
            }
            set
            {
                GetAttrib("StatusExport").Int = value;
            }
        }

        public bool Import
        {
            get
            {
                return GetAttrib("Import").Bit;
            }
            set
            {
                GetAttrib("Import").Bit = value;
            }
        }

        public bool Export
        {
            get
            {
                return GetAttrib("Export").Bit;
            }
            set
            {
                GetAttrib("Export").Bit = value;
            }
        }

        public int Revision
        {
            get
            {
                return GetAttrib("Revision").Int;
            }
            set
            {
                GetAttrib("Revision").Int = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        ///   Instantiates an empty object.
        /// </summary>
        public CAttribCommConnection()
            : base()
        {
        }

        /// <summary>
        /// Instantiates a CAttribCommConnection object and loades a data row from the database.
        /// </summary>
        public CAttribCommConnection(CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Instantiates a CAttribCommConnection by attributes from a source object and generates a new data row in the database.
        /// </summary>
        public CAttribCommConnection(CDatabase Database, Guid ObjectID,
                       Guid communicationAppID,
                       int statusInput_from,
                       int statusInput_to,
                       int statusExport, bool import, bool export)
            : base(Database)
        {
            GetAttrib("AttribCommConnectionID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("CommunicationAppID").Guid = communicationAppID;
            GetAttrib("StatusInputFrom").Int = statusInput_from;
            GetAttrib("StatusInputTo").Int = statusInput_to;
            GetAttrib("StatusExport").Int = statusExport;
            GetAttrib("Import").Bit = import;
            GetAttrib("Export").Bit = export;
        }

        #endregion

        #region Init
        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribCommConnection";
            AddAttrib(new CDbAttrib("AttribCommConnectionID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("CommunicationAppID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StatusInputFrom", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StatusInputTo", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StatusExport", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Import", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Export", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
        #endregion

    }
}
#endif
