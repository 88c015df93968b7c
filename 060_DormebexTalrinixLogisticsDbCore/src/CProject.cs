/*
 * Maps a row of viewProject to a project with ObjectID, Name, Description and Revision, compared
 * and hashed by ObjectID alone. Deletion goes through the DeleteObject stored procedure, while
 * Update throws. The AccessType column is read only when the source row has it, and
 * AccessTypeSupported records whether it did.
 */
using System;
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CProject.
    /// </summary>
    /// 
    public class CProject : CDbTable
    {
        /// <summary>
        /// Holds -1 until it is read from a row that has an AccessType column.
        /// </summary>
        private short accessType = -1;

        public CProject(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
            // The test is made on the row's own table, so rows from queries without that column
            // still load.
            this.AccessTypeSupported = row.Table.Columns.Contains("AccessType");
            if (this.AccessTypeSupported == true)
            {
                this.accessType = CDbTools.GetSafeShort(row["AccessType"]);
            }
        }

        public CProject(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
            // A project built from an ID alone never supports AccessType.
            this.AccessTypeSupported = false;
        }

        public Guid ObjectID
        {
            get
            {
                return GetAttrib("ObjectID").Guid;
            }
        }

        public string Name
        {
            get
            {
                return GetAttrib("Name").String;
            }
            set
            {
                GetAttrib("Name").String = value;
            }
        }

        public string Description
        {
            get
            {
                return GetAttrib("Description").String;
            }
        }

        public int Revision
        {
            get
            {
                return GetAttrib("Revision").Int;
            }
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }
        
        public override void Delete()
        {
            // Passes this ObjectID and the type name "Project" to the DeleteObject stored
            // procedure.
            CStoredProcedures.DeleteObject(Database,this.ObjectID,"Project");
        }

        protected override void Init()
        {
            base.Init();

            this.TableName = "viewProject";
            // ObjectID is the only primary key; Equals and GetHashCode rely on it as well.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Name", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj is CProject)
                {
                    // Only ObjectID is compared: two instances of one project with different Name
                    // values are equal, and any object that is a CProject or derives from it
                    // qualifies.
                    return ((obj as CProject).ObjectID.Equals(this.ObjectID));
                }
            }
            return false;
        }

        /// <summary>
        /// Derived from ObjectID, so equal projects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ObjectID.GetHashCode();
        }

        public bool AccessTypeSupported
        {
            get;
            private set;
        }

        public short AccessType
        {
            get
            {
                if (this.AccessTypeSupported == true)
                {
                    return this.accessType;
                }

                // Callers must test AccessTypeSupported first; otherwise this throws
                // InvalidOperationException.
                throw new InvalidOperationException("Check AccessTypeSupported first!");
            }
        }
    }
}
