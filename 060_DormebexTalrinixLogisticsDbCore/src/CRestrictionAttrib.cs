/*
 * Represents a restriction from viewRestrictions as a read-only object keyed by
 * restrictionObjectID, with a name, a description and start and end dates. Its AttribRestriction
 * is looked up once through Database.GetAttribRestrictionSet, using the base ObjectID, and then
 * cached. When nothing is stored, a default covering only today is created in memory.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CRestrictionAttrib.
    /// </summary>
    public class CRestrictionAttrib : CDbTableEx
    {
        /// <summary>
        /// Cache filled by the first AttribRestriction read and reused after that.
        /// </summary>
        private CAttribRestriction attribRestriction = null;

        public CRestrictionAttrib(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CRestrictionAttrib(CDatabase Database, Guid ObjectID)
            : base(Database, ObjectID)
        {
        }
        
        public override void Update()
        {
            // Always throws, as does Delete, so the setters below only change the in-memory
            // values.
            throw new NotSupportedException("This is read only object!");
        }
        
        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public Guid RestrictionObjectID
        {
            get
            {
                // The column names here start with a lower-case letter and must match the strings
                // registered in Init exactly; this one is the primary key.
                return GetAttrib("restrictionObjectID").Guid;
            }
            set
            {
                GetAttrib("restrictionObjectID").Guid = value;
            }
        }
        public string RestrictionName
        {
            get { return GetAttrib("restrictionName").String; }
            set { GetAttrib("restrictionName").String = value; }
        }
        
        public string RestrictionDescription
        {
            get { return GetAttrib("restrictionDescription").String; }
            set { GetAttrib("restrictionDescription").String = value; }
        }

        public DateTime RestrictionStartDate
        {
            // Start and end are separate columns, and nothing here checks that the start comes
            // before the end.
            get
            {
                return GetAttrib("restrictionStartDate").DateTime;
            }
            set
            {
                GetAttrib("restrictionStartDate").DateTime = value;
            }
        }

        public DateTime RestrictionEndDate
        {
            get
            {
                return GetAttrib("restrictionEndDate").DateTime;
            }
            set
            {
                GetAttrib("restrictionEndDate").DateTime = value;
            }
        }

        protected override void Init()
        {
            base.Init();
            this.TableName = "viewRestrictions";
            AddAttrib(new CDbAttrib("restrictionObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("restrictionStartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("restrictionEndDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("restrictionName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("restrictionDescription", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
        }

        public override CAttribRestriction AttribRestriction
        {
            get
            {
                if (attribRestriction == null)
                {
                    // The lookup uses the base class's ObjectID, not RestrictionObjectID.
                    CAttribRestrictionSet attribSet = Database.GetAttribRestrictionSet(ObjectID);
                    if (attribSet.Count > 0)
                    {
                        // Only the first stored row is used when several exist.
                        attribRestriction = attribSet[0];
                    }
                    else
                    {
                        // Start and end are both DateTime.Today, so the default spans a single
                        // day.
                        attribRestriction = new CAttribRestriction(Database, ObjectID, DateTime.Today, DateTime.Today);
                    }
                }
                return attribRestriction;
            }
        }
    }
}
