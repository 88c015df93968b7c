/*
 * Holds one read-only row of viewCommunicationApp and mirrors its fourteen columns into a
 * CAttribCommunicationApp record. The record is looked up through Database by ObjectID, or created
 * when that lookup returns null, and then cached. Every read of AttribCommunicationApp overwrites
 * all fourteen fields on the record from this row, while the setter copies the same fields from a
 * record back into the row. Update and Delete throw, so nothing is saved through this class.
 */
using System;
using System.Data;
using System.IO;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CViewCommunicationApp : CDbTableExMandant
    {
        #region memebers
        /// <summary>
        /// Cache for AttribCommunicationApp. It is filled on the first get and never replaced by
        /// the setter.
        /// </summary>
        CAttribCommunicationApp attribCommunicationApp;
        #endregion

        public Int32 CommunicationID
        {
            get { return GetAttrib("CommunicationID").Int; }
            set { GetAttrib("CommunicationID").Int = value; }
        }

        public Int32 InternBitID
        {
            get { return GetAttrib("InternBitID").Int; }
            set { GetAttrib("InternBitID").Int = value; }
        }

        public String CommunicationServer
        {
            get { return GetAttrib("CommunicationServer").String; }
            set { GetAttrib("CommunicationServer").String = value; }
        }

        public String CommunicationDatabase
        {
            get { return GetAttrib("CommunicationDatabase").String; }
            set { GetAttrib("CommunicationDatabase").String = value; }
        }

        public String CommunicationTable
        {
            get { return GetAttrib("CommunicationTable").String; }
            set { GetAttrib("CommunicationTable").String = value; }
        }

        public String CommunicationAccount
        {
            get { return GetAttrib("CommunicationAccount").String; }
            set { GetAttrib("CommunicationAccount").String = value; }
        }

        /// <summary>
        /// Exposed as a byte array to match its VarBinary registration in Init.
        /// AttribCommunicationApp copies it to and from the record like the other fields.
        /// </summary>
        public Byte[] CommunicationPassword
        {
            get { return GetAttrib("CommunicationPassword").Binary; }
            set { GetAttrib("CommunicationPassword").Binary = value; }
        }

        public Boolean CommunicationTrusted
        {
            get { return GetAttrib("CommunicationTrusted").Bit; }
            set { GetAttrib("CommunicationTrusted").Bit = value; }
        }

        public Int32 Type
        {
            get { return GetAttrib("Type").Int; }
            set { GetAttrib("Type").Int = value; }
        }

        public String Path
        {
            get { return GetAttrib("Path").String; }
            set { GetAttrib("Path").String = value; }
        }

        public DateTime StartDate
        {
            get { return GetAttrib("StartDate").DateTime; }
            set { GetAttrib("StartDate").DateTime = value; }
        }

        public Int32 RepeatUnit
        {
            get { return GetAttrib("RepeatUnit").Int; }
            set { GetAttrib("RepeatUnit").Int = value; }
        }

        public Double RepeatValue
        {
            get { return GetAttrib("RepeatValue").Double; }
            set { GetAttrib("RepeatValue").Double = value; }
        }

        public DateTime EndDate
        {
            get { return GetAttrib("EndDate").DateTime; }
            set { GetAttrib("EndDate").DateTime = value; }
        }

        internal CViewCommunicationApp(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Builds the object from an ID alone, without a DataRow. Only ObjectID and three numbers
        /// are set: CommunicationID is -1, and InternBitID and Type are 0. The other attributes are
        /// not set here.
        /// </summary>
        internal CViewCommunicationApp(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            // ObjectID is not among the attributes that Init below adds.
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("InternBitID").Int = 0;
            GetAttrib("CommunicationID").Int = -1;
            GetAttrib("Type").Int = 0;
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Calls base.Init before registering this view's fourteen columns. All of them are plain
        /// ATTRIB, and no key attribute is added here.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "viewCommunicationApp";
            AddAttrib(new CDbAttrib("CommunicationID", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("InternBitID", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CommunicationServer", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CommunicationDatabase", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CommunicationTable", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CommunicationAccount", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CommunicationPassword", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CommunicationTrusted", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Type", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Path", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RepeatUnit", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RepeatValue", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// This is an override, so callers holding the base type also get this copy-on-read
        /// behaviour.
        /// </summary>
        public override CAttribCommunicationApp AttribCommunicationApp
        {
            get
            {
                // Only the first read goes to Database. If no record exists for ObjectID, a new
                // one is built for that ObjectID. Either way, the result is cached.
                if (attribCommunicationApp == null)
                {
                    attribCommunicationApp = Database.GetAttribCommunicationApp(ObjectID);
                    if (attribCommunicationApp == null)
                    {
                        attribCommunicationApp = new CAttribCommunicationApp(Database, ObjectID);
                    }
                }
                // This runs on every read, including the first, so a record found through Database
                // is always overwritten with this row's values before it is returned. For example,
                // if the stored record has Type 2 and this row has Type 0, the caller sees Type 0.
                attribCommunicationApp.CommunicationID = CommunicationID;
                attribCommunicationApp.InternBitID = InternBitID;
                attribCommunicationApp.CommunicationServer = CommunicationServer;
                attribCommunicationApp.CommunicationDatabase = CommunicationDatabase;
                attribCommunicationApp.CommunicationTable = CommunicationTable;
                attribCommunicationApp.CommunicationAccount = CommunicationAccount;
                attribCommunicationApp.CommunicationPassword = CommunicationPassword;
                attribCommunicationApp.CommunicationTrusted = CommunicationTrusted;
                attribCommunicationApp.Type = Type;
                attribCommunicationApp.Path = Path;
                attribCommunicationApp.StartDate = StartDate;
                attribCommunicationApp.RepeatUnit = RepeatUnit;
                attribCommunicationApp.RepeatValue = RepeatValue;
                attribCommunicationApp.EndDate = EndDate;

                return attribCommunicationApp;
            }
            set
            {
                // A null value is ignored. Otherwise the fourteen fields are copied into this row
                // and the cache is left alone; the next get copies them on to the cached record.
                if (value != null)
                {
                    CommunicationID = value.CommunicationID;
                    InternBitID = value.InternBitID;
                    CommunicationServer = value.CommunicationServer;
                    CommunicationDatabase = value.CommunicationDatabase;
                    CommunicationTable = value.CommunicationTable;
                    CommunicationAccount = value.CommunicationAccount;
                    CommunicationPassword = value.CommunicationPassword;
                    CommunicationTrusted = value.CommunicationTrusted;
                    Type = value.Type;
                    Path = value.Path;
                    StartDate = value.StartDate;
                    RepeatUnit = value.RepeatUnit;
                    RepeatValue = value.RepeatValue;
                    EndDate = value.EndDate;

                }
            }
        }
    }
}
