/*
 * Maps one row of tabAttribGeneral, which holds the name and description kept for an object by
 * ObjectID, together with user, role, application, validity, update and revision columns.
 * Properties read and write through GetAttrib by column name once Init has registered each column.
 * Only UpdateState filters what it stores.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data;

    public class CAttribGeneral : CDbTable
    {
        public Guid AttribGeneralID
        {
            get { return this.GetAttrib("AttribGeneralID").Guid; }
            set { this.GetAttrib("AttribGeneralID").Guid = value; }     
        }

        public Guid ObjectID
        {
            get { return this.GetAttrib("ObjectID").Guid; }
            set { this.GetAttrib("ObjectID").Guid = value; }
        }

        public String Name
        {
            get { return this.GetAttrib("Name").String; }
            set { this.GetAttrib("Name").String = value; }
        }

        public String Description
        {
            get { return this.GetAttrib("Description").String; }
            set { this.GetAttrib("Description").String = value; }
        }


        public Guid UserRoleID
        {
            get { return this.GetAttrib("UserRoleID").Guid; }
            set { this.GetAttrib("UserRoleID").Guid = value; }
        }

        public Guid UserID
        {
            get { return this.GetAttrib("UserID").Guid; }
            set { this.GetAttrib("UserID").Guid = value; }
        }

        public Guid AppID
        {
            get { return this.GetAttrib("AppID").Guid; }
            set { this.GetAttrib("AppID").Guid = value; }
        }

        public Boolean IsObjectValid
        {
            get { return this.GetAttrib("IsObjectValid").Bit; }
            set { this.GetAttrib("IsObjectValid").Bit = value; }
        }

        public String UpdateAction
        {
            get { return this.GetAttrib("UpdateAction").String; }
            set { this.GetAttrib("UpdateAction").String = value; }
        }

        public String UpdateState
        {
            get { return this.GetAttrib("UpdateState").String; }
            // Only the seven listed states are stored as text; null, empty, "UpToDate" and any
            // other string set the column to null. For example, "Waiting" is kept, while
            // "UpToDate" or "waiting" leaves the column null, since the switch is case-sensitive.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Null is written through Value, bypassing the String accessor.
                    this.GetAttrib("UpdateState").Value = null;
                    return;
                }
                
                switch (value)
                {
                    case "UpdFull":
                    case "UpdDiff":
                    case "Old":
                    case "Previous":
                    case "Waiting":
                    case "Delete":
                    case "NoChange":
                        this.GetAttrib("UpdateState").String = value;
                        break;
                    // UpToDate shares the default branch, so an up-to-date object is recorded with
                    // a null state.
                    case "UpToDate":
                    default:
                        this.GetAttrib("UpdateState").Value = null;
                        break;
                }
            }
        }

        public Int32 Revision
        {
            get { return this.GetAttrib("Revision").Int; }
            set { this.GetAttrib("Revision").Int = value; }
        }

        public Guid OriginalID
        {
            get { return this.GetAttrib("OriginalID").Guid; }
            set { this.GetAttrib("OriginalID").Guid = value; }
        }

        public CAttribGeneral()
            : base() { }

        public CAttribGeneral(CDatabase Database, DataRow row, Boolean bPopulate)
            : base(Database, row, bPopulate) { }

        /// <summary>
        /// Sets only the ID column; the rest keep what base(Database) and Init leave.
        /// </summary>
        public CAttribGeneral(CDatabase Database, Guid AttribGeneralID)
            : base(Database)
        {
            GetAttrib("AttribGeneralID").Guid = AttribGeneralID;
        }

        /// <summary>
        /// Chains with a null state, which the UpdateState setter stores as a null column.
        /// </summary>
        public CAttribGeneral(CDatabase database, Guid objectID, String name, String description)
            : this(database, objectID, name, description, null)
        { 
        }

        public CAttribGeneral(CDatabase database, Guid objectID, String name, String description, String updateState)
            : base(database)
        {
            // A new GUID is generated for each instance, the object is marked valid, and the state
            // passes through the UpdateState filter, so an unlisted state becomes null. UserID,
            // UserRoleID, AppID, UpdateAction, Revision and OriginalID are not set here.
            this.AttribGeneralID = Guid.NewGuid();
            this.ObjectID = objectID;
            this.GetAttrib("Name").String = name;
            this.GetAttrib("Description").String = description;
            this.GetAttrib("IsObjectValid").Bit = true;
            this.UpdateState = updateState;
        }

        /// <summary>
        /// Initialisiert die Attribute des DbObjektes
        /// </summary>
        protected override void Init()
        {
            // Every column name used by the properties must be registered here with its SQL type,
            // so a new property needs a matching AddAttrib line.
            base.Init();

            TableName = "tabAttribGeneral";

            // public fields:

            AddAttrib(new CDbAttrib("AttribGeneralID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UserRoleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("UserID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AppID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsObjectValid", SqlDbType.Bit, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("UpdateAction", SqlDbType.NVarChar, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("UpdateState", SqlDbType.NVarChar, CDbAttrib.ATTRIB, true));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OriginalID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, true));
        }
    }
}
