/*
 * Wraps one row of the viewDrawingFileset view as a read-only object: the attributes declared in
 * Init are read through typed properties, while Update and Delete throw. The row constructor also
 * checks whether the result set has an AccessType column and, if so, caches its value. AccessType
 * may be read only while AccessTypeSupported is true. Equality and hashing both use ObjectID
 * alone, and DefTablename is the shared view name that CViewDrawingFilesetSet also uses for its
 * queries.
 */
using System;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Works on the view viewDrawingFileset
    /// </summary>
    public class CViewDrawingFileset : CDbTable
    {
        #region "Properties"

        /// <summary>
        /// Has no setter here; only the ID constructor assigns it, through GetAttrib.
        /// </summary>
        public Guid ObjectID
        {
            get
            {
                return GetAttrib("ObjectID").Guid;
            }
        }

        /// <summary>
        /// Name is the only property with a setter, and the new value stays on this object because
        /// Update throws.
        /// </summary>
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

        /// <summary>
        /// Decided per row from the columns of its table, so rows from a query that did not select
        /// AccessType report false.
        /// </summary>
        public bool AccessTypeSupported
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds -1 until the row constructor reads a value. The getter never returns it while
        /// AccessTypeSupported is false.
        /// </summary>
        private short accessType = -1;
        public short AccessType
        {
            get 
            {
                if (AccessTypeSupported)
                {
                    return accessType;
                }
                // Throws instead of returning the -1 default, so callers must test
                // AccessTypeSupported before reading.
                throw new InvalidOperationException("Check AccessTypeSupported first!");
            }
        }

        #endregion

        #region "Methods"

 
        public CViewDrawingFileset(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
            // Checked against the row's table columns rather than the attributes in Init, since
            // AccessType is not among those.
            AccessTypeSupported = row.Table.Columns.Contains("AccessType");
            if (AccessTypeSupported)
            {
                // The raw cell is passed to GetSafeShort rather than cast directly to short.
                accessType = Dormebex.Talrinix.Logistics.DbTools.CDbTools.GetSafeShort(row["AccessType"]);
            }
        }

        /// <summary>
        /// Call this constructor to create a change
        /// </summary>
        /// <param name="Database">Current database</param>
        /// <param name="ObjectID">The ID of an existing Object</param>
        public CViewDrawingFileset(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
            // No row is read here, so AccessType cannot be read on objects made this way.
            AccessTypeSupported = false;
        }

        /// <summary>
        /// ERROR: This is Read only
        /// </summary>
        public override void Update()
        {
            throw new System.NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// ERROR: This is Read only
        /// </summary>
        public override void Delete()
        {
            throw new System.NotSupportedException("This is read only object!");
        }

        protected override void Init()
        {
            base.Init();
            // Taken from DefTablename so that this class and CViewDrawingFilesetSet use the same
            // view name.
            TableName = DefTablename;
            // ObjectID is the only PKEY attribute; every other entry is a plain ATTRIB.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("Name", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Drawing", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            // Drawing, Dormerio_GUID, FileSet and LogParentID have no typed properties; they are
            // reached through GetAttrib by name.
            AddAttrib(new CDbAttrib("Dormerio_GUID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DrawingNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FileSet", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LogParentID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        public override bool Equals(object obj)
        {
            // Any two instances with the same ObjectID are equal, whatever their other fields
            // hold. Null or another type is never equal.
            if (obj != null && obj is CViewDrawingFileset)
            {
                return (obj as CViewDrawingFileset).ObjectID.Equals(this.ObjectID);
            }
            return false;
        }


        public override int GetHashCode()
        {
            // The hash comes from ObjectID, so objects that are equal here get the same hash code.
            return ObjectID.GetHashCode();
        }
        #endregion

        /// <summary>
        /// A public static field, so assigning it changes the view name for every object and set
        /// whose Init runs afterwards.
        /// </summary>
        public static string DefTablename = "viewDrawingFileset";
    }
}
