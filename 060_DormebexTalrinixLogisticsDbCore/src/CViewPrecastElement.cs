/*
 * Maps one row of the viewPrecastElement view to a read-only object. Its attribute list is
 * declared in Init: a fixed list of columns followed by thirty numbered name/value pairs. Only
 * ObjectID and AccessType have typed properties, and the other columns are reached through
 * GetAttrib by name. The row constructor detects an optional AccessType column and caches it,
 * Update and Delete throw, and objects compare and hash by ObjectID. DefTablename is shared with
 * CViewPrecastElementSet, which builds these objects row by row.
 */
using System;
using System.Linq;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Works on the view viewPrecastElement
    /// </summary>
    public class CViewPrecastElement : CDbTable
    {
        #region "Properties"

        /// <summary>
        /// Has no setter; the value comes from the row or from the ObjectID constructor.
        /// </summary>
        public Guid ObjectID
        {
            get
            {
                return GetAttrib("ObjectID").Guid;
            }
        }

        /// <summary>
        /// True only when the source row's table has an AccessType column. The ID constructor sets
        /// it to false.
        /// </summary>
        public bool AccessTypeSupported
        {
            get;
            private set;
        }

        /// <summary>
        /// Stays -1 unless the row constructor found the column, and the getter hides it otherwise.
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
                // No fallback value is returned, so code that reads AccessType without checking
                // AccessTypeSupported fails here.
                throw new InvalidOperationException("Check AccessTypeSupported first!");
            }
        }
        #endregion

        #region "Methods"

        public CViewPrecastElement(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
            // A query that leaves out AccessType still yields a usable object; only the AccessType
            // getter then throws.
            AccessTypeSupported = row.Table.Columns.Contains("AccessType");
            if (AccessTypeSupported)
            {
                // Read straight from the row because AccessType has no attribute in Init.
                accessType = Dormebex.Talrinix.Logistics.DbTools.CDbTools.GetSafeShort(row["AccessType"]);
            }
        }

        /// <summary>
        /// Call this constructor to create a change
        /// </summary>
        /// <param name="Database">Current database</param>
        /// <param name="ObjectID">The ID of a new Object</param>
        public CViewPrecastElement(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
            // Objects made from an ID alone never carry an access type.
            AccessTypeSupported = false;
        }

        /// <summary>
        /// ERROR: This is Read only
        /// </summary>
        public override void Update()
        {
            // Saving or deleting through this class always throws NotSupportedException, so the
            // object can only be read or changed in memory.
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
             // Uses DefTablename so that the set class queries the same view.
             TableName = DefTablename;
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("State", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LogParentID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DrawingID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DrawingNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PrecastElementtypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PrecastElementtype", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Positionfulltext", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PositionNumber", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MarkNrText", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Material", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PartName", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ExpositionClass", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            // Weight through SlabThickness are declared as Real, the single-precision SQL floating
            // type.
            AddAttrib(new CDbAttrib("Weight", SqlDbType.Real, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Volume", SqlDbType.Real, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Area", SqlDbType.Real, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Length", SqlDbType.Real, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Width", SqlDbType.Real, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Thickness", SqlDbType.Real, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SlabThickness", SqlDbType.Real, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CADFactoryName", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CADFactoryID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            // CasterRotate is the only SmallInt column in this list.
            AddAttrib(new CDbAttrib("CasterRotate", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));

            // Adds ExtraAttribName1 and ExtraAttribValue1 up to ExtraAttribName30 and
            // ExtraAttribValue30: i runs from 1 to 30 inclusive, giving 60 VarChar attributes
            // after the 23 fixed ones.
            for (int i = 1; i <= 30; i++)
            {
                AddAttrib(new CDbAttrib("ExtraAttribName" + i.ToString(), SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
                AddAttrib(new CDbAttrib("ExtraAttribValue" + i.ToString(), SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            }
        }

        /// <summary>
        /// Equal when ObjectID matches, whatever the other columns hold. Null or another type gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is CViewPrecastElement)
            {
                return (obj as CViewPrecastElement).ObjectID.Equals(this.ObjectID);
            }
            return false;
        }


        public override int GetHashCode()
        {
            // The hash comes from ObjectID, so it follows Equals.
            return ObjectID.GetHashCode();
        }
        #endregion

        /// <summary>
        /// A public, writable static field. CViewPrecastElementSet reads it in its own Init as
        /// well.
        /// </summary>
        public static string DefTablename = "viewPrecastElement";
    }
}
