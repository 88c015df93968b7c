/*
 * Maps one row of tabAttribCommunicationApp onto typed properties: connection details (server,
 * database, table, account, a binary password, a trusted flag), a type and path, and a schedule
 * made of a start date, repeat unit and value, and end date. Each property reads or writes the
 * attribute that Init registers under the same name. CommunicationPasswordEncoded adds a string
 * view over the binary password. The ObjectID constructor creates a new record with a generated
 * key and a ten-year window starting today. The DataRow constructor wraps a loaded row, and the
 * parameterless one sets nothing itself.
 */
using System;
using System.Text;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCommunicationApp : CDbTable
    {
        public System.Guid AttribCommunicationAppID
        {
            get { return GetAttrib ("AttribCommunicationAppID").Guid; }
            set { GetAttrib ("AttribCommunicationAppID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public int CommunicationID
        {
            get { return GetAttrib ("CommunicationID").Int; }
            set { GetAttrib ("CommunicationID").Int = value; }
        }

        public int InternBitID
        {
            get { return GetAttrib ("InternBitID").Int; }
            set { GetAttrib ("InternBitID").Int = value; }
        }

        public string CommunicationServer
        {
            get { return GetAttrib ("CommunicationServer").String; }
            set { GetAttrib ("CommunicationServer").String = value; }
        }

        public string CommunicationDatabase
        {
            get { return GetAttrib ("CommunicationDatabase").String; }
            set { GetAttrib ("CommunicationDatabase").String = value; }
        }

        public string CommunicationTable
        {
            get { return GetAttrib ("CommunicationTable").String; }
            set { GetAttrib ("CommunicationTable").String = value; }
        }

        public string CommunicationAccount
        {
            get { return GetAttrib ("CommunicationAccount").String; }
            set { GetAttrib ("CommunicationAccount").String = value; }
        }

        /// <summary>
        /// The password is held as raw bytes in a VarBinary column; CommunicationPasswordEncoded
        /// below converts between these bytes and text.
        /// </summary>
        public byte[] CommunicationPassword
        {
            get { return GetAttrib ("CommunicationPassword").Binary; }
            set { GetAttrib ("CommunicationPassword").Binary = value; }
        }

        public bool CommunicationTrusted
        {
            get { return GetAttrib ("CommunicationTrusted").Bit; }
            set { GetAttrib ("CommunicationTrusted").Bit = value; }
        }

        public int Type
        {
            get { return GetAttrib ("Type").Int; }
            set { GetAttrib ("Type").Int = value; }
        }

        public string Path
        {
            get { return GetAttrib ("Path").String; }
            set { GetAttrib ("Path").String = value; }
        }

        public System.DateTime StartDate
        {
            get { return GetAttrib ("StartDate").DateTime; }
            set { GetAttrib ("StartDate").DateTime = value; }
        }

        public int RepeatUnit
        {
            get { return GetAttrib ("RepeatUnit").Int; }
            set { GetAttrib ("RepeatUnit").Int = value; }
        }

        public double RepeatValue
        {
            get { return GetAttrib ("RepeatValue").Double; }
            set { GetAttrib ("RepeatValue").Double = value; }
        }

        public System.DateTime EndDate
        {
            get { return GetAttrib ("EndDate").DateTime; }
            set { GetAttrib ("EndDate").DateTime = value; }
        }

        /// <summary>
        /// Converts with UnicodeEncoding, which is UTF-16 little-endian at two bytes per character:
        /// setting "ab" stores 61 00 62 00, and reading those four bytes gives back "ab".
        /// </summary>
        public string CommunicationPasswordEncoded
        {
            get
            {
                // A null byte array reads as an empty string rather than null, so through this
                // property an unset password looks the same as an empty one.
                if (this.CommunicationPassword != null)
                {
                    System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding ();
                    return encoding.GetString (this.CommunicationPassword);
                }
                else
                    return string.Empty;
            }
            set
            {
                // Assigning null is ignored and leaves the stored bytes unchanged, while assigning
                // an empty string stores a zero-length array.
                if (value != null)
                {
                    System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding ();
                    this.CommunicationPassword = encoding.GetBytes (value);
                }
            }
        }

        public int Revision
        {
            get { return GetAttrib ("Revision").Int; }
            set { GetAttrib ("Revision").Int = value; }
        }

        /// <summary>
        /// Passes no database and assigns no attributes, so the ID, ObjectID and dates stay at
        /// their initial values.
        /// </summary>
        public CAttribCommunicationApp ()
        {
        }

        public CAttribCommunicationApp (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }

        public CAttribCommunicationApp (CDatabase Database, System.Guid ObjectID)
            : base (Database)
        {
            // Each call generates a new key; ObjectID ties the record to its owning object.
            GetAttrib ("AttribCommunicationAppID").Guid = System.Guid.NewGuid ();
            GetAttrib ("ObjectID").Guid = ObjectID;
            // DateTime.Today has a zero time of day, so the window starts at midnight today.
            GetAttrib ("StartDate").DateTime = System.DateTime.Today;
            // AddYears keeps the month and day where it can. A start on 29 February ends on 28
            // February ten years later, because the year ten on from a leap year is never itself a
            // leap year.
            GetAttrib ("EndDate").DateTime = System.DateTime.Today.AddYears (10);
        }

        protected override void Init ()
        {
            base.Init ();
            TableName = "tabAttribCommunicationApp";
            // The key flags are the reverse of those in CAttribCSGObjectDefinition:
            // AttribCommunicationAppID is flagged FKEY and ObjectID is flagged PKEY.
            AddAttrib (new CDbAttrib ("AttribCommunicationAppID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("CommunicationID", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("InternBitID", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("CommunicationServer", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("CommunicationDatabase", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("CommunicationTable", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("CommunicationAccount", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("CommunicationPassword", System.Data.SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("CommunicationTrusted", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Type", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Path", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("StartDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("RepeatUnit", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // RepeatValue is a SQL Float column read through the Double accessor, which matches
            // SQL float's default 8-byte size.
            AddAttrib (new CDbAttrib ("RepeatValue", System.Data.SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("EndDate", System.Data.SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
