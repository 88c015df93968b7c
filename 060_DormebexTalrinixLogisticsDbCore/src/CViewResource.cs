/*
 * Reads rows of the viewResource view as objects and pairs each with its editable CAttribResource
 * record. Update and Delete both throw NotSupportedException, so the view's own columns cannot be
 * saved through this class. The attached resource is separate: it is loaded lazily from the
 * database, or created with defaults when none exists. Clone builds a new view object with a fresh
 * ObjectID and copies name, type, description and role from the source. It takes the user and
 * application from the current session and attaches a copy of the source's resource bound to the
 * new ID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CViewResource : CDbTableExMandant
    {
        public CViewResource(CDatabase Database, Guid ObjectID)
            : base(Database, ObjectID)
        { }

        public CViewResource(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        { }

        //cannot update this view
        public override void  Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        //cannot update this view
        public override void  Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public Guid PLUTypeID
        {
            get { return GetAttrib("PLUType").Guid; }
            set { GetAttrib("PLUType").Guid = value; }
        }

        public Double Cost
        {
            get { return GetAttrib("Cost").Double; }
            set { GetAttrib("Cost").Double = value; }
        }

        public bool IsParent
        {
            get { return GetAttrib("IsParent").Bit; }
            set { GetAttrib("IsParent").Bit = value; }
        }

        public Guid ParentObjectID
        {
            get { return GetAttrib("ParentObjectID").Guid; }
            set { GetAttrib("ParentObjectID").Guid = value; }
        }

        public Guid RoleID
        {
            get { return GetAttrib("RoleID").Guid; }
            set { GetAttrib("RoleID").Guid = value; }
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewResource";
            // MandantID is registered with the other view columns but has no property of its own
            // in this class.
            AddAttrib(new CDbAttrib("PLUType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Cost", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IsParent", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ParentObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MandantID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RoleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// Cached resource; stays null until AttribResource is first read or assigned.
        /// </summary>
        private CAttribResource _attribResource;
        public override CAttribResource AttribResource
        {
            get
            {
                // The first read asks the database for this object's resource; if none comes back,
                // a default one is built for this ObjectID, and nothing here writes it to the
                // database.
                if (_attribResource == null)
                {
                    _attribResource = this.Database.GetAttribResource(this.ObjectID);
                    if (_attribResource == null)
                    {
                        _attribResource = new CAttribResource(this.Database, this.ObjectID);
                    }
                }
                return _attribResource;
            }
            set
            {
                // Assigning replaces the cache, so later reads return this object without a
                // lookup; assigning null makes the next read look it up again.
                _attribResource = value;
            }
        }

        /// <summary>
        /// The result is typed as object, so callers cast it back to CViewResource.
        /// </summary>
        public object Clone()
        {
            return new CViewResource(this);
        }

        /// <summary>
        /// Chains to the public constructor with a new GUID as ObjectID, so the clone never shares
        /// an ID with its source.
        /// </summary>
        private CViewResource(CViewResource copyFrom):this(copyFrom.Database, Guid.NewGuid())
        {
            this.Typ = copyFrom.Typ;
            this.Name = copyFrom.Name;
            this.Description = copyFrom.Description;
            this.UserID = this.Database.Session.CurrentUser.ObjectID;
            this.AppID = this.Database.Session.CurrentAppID;
            this.RoleID = copyFrom.RoleID;
            // Reading copyFrom.AttribResource loads or creates the source's resource if it was not
            // loaded yet; the copy takes its PLUType and Cost under the clone's ObjectID.
            this.AttribResource = new CAttribResource(this.ObjectID, copyFrom.AttribResource);
        }

    }
}
