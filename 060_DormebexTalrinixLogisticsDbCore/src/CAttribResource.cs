/*
 * Maps a row of tabAttribResource, which links a PLUType GUID taken from UnitNames and a cost to
 * an object through ObjectID. One constructor wraps an existing DataRow. Another builds a default
 * record for an object. A third copies PLUType and Cost from an existing resource onto a different
 * object under a new ID.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Converters;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribResource: CDbTable
    {
        public Guid AttribResourceID
        {
            get { return GetAttrib("AttribResourceID").Guid; }
            set { GetAttrib("AttribResourceID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid PLUType
        {
            get { return GetAttrib("PLUType").Guid; }
            set { GetAttrib("PLUType").Guid = value; }
        }

        public Double Cost
        {
            get { return GetAttrib("Cost").Double; }
            set { GetAttrib("Cost").Double = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        public CAttribResource()
            : base()
        { }

        public CAttribResource(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        { }

        /// <summary>
        /// Creates a default resource for an object with a fresh ID and zero cost. The unit depends
        /// on the database's TortetraProtEnabled setting.
        /// </summary>
        public CAttribResource(CDatabase Database, Guid objectID)
            : base(Database)
        {
            this.AttribResourceID = System.Guid.NewGuid();
            this.ObjectID = objectID;
            if (Database.TortetraProtEnabled)
            {
                this.PLUType = UnitNames.hour;
            }
            else
            {
                this.PLUType = UnitNames.m2;
            }
            this.Cost = 0;
        }

        /// <summary>
        /// Copies only PLUType and Cost; the new record gets its own ID and the given ObjectID, and
        /// uses the source's Database. Revision is not copied.
        /// </summary>
        public CAttribResource(Guid ObjectID, CAttribResource attrRes):base(attrRes.Database)
        {
            this.AttribResourceID = System.Guid.NewGuid();
            this.ObjectID = ObjectID;
            this.PLUType = attrRes.PLUType;
            this.Cost = attrRes.Cost;
        }

        protected override void Init()
        {
            // Here AttribResourceID carries the PKEY flag and ObjectID the FKEY flag.
            base.Init();
            TableName = "tabAttribResource";

            AddAttrib(new CDbAttrib("AttribResourceID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("PLUType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Cost", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
 
  }
}
